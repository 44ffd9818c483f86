/*
 * Flat record of one event whose lowercase, underscored property names are kept as they stand.
 * timestamp is a long while send_at is an int.
 */
namespace BriviNia.Core.Models.SendGrid
{
    public class WebHookSG
    {
        public string email { get; set; }
        public string Event { get; set; }
        public int send_at { get; set; }
        public string ip { get; set; }
        public string response { get; set; }
        public string sg_content_type { get; set; }
        public string sg_event_id { get; set; }
        public bool sg_machine_open { get; set; }
        public string sg_message_id { get; set; }
        public long timestamp { get; set; }
        public string useragent { get; set; }
    }
}
