/*
 * Plain string settings for a messaging call: business, phone-number and account ids, recipient
 * number, access token, version, type and template name. All start null, and no code here checks
 * or uses them.
 */
using System;

namespace BriviNia.Core.Models
{
    public class Whatssap
    {
        public string BusinessID { get; set; } = default!;
        public string PhoneNumberID { get; set; } = default!;
        public string RecipientPhoneNumber { get; set; } = default!;
        public string UserAcessToken { get; set; } = default!;
        public string WABAID { get; set; } = default!;
        public string Version { get; set; } = default!;
        public string Type { get; set; } = default!;
        public string NameTemplate { get; set; } = default!;

        public Whatssap()
        {
        }
    }
}
