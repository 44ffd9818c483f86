// Stand-in for the phone: starts the app on the Android stand-in, shows each screen and plays one command a line from standard input.
using System;

var phone = new Device.Phone();
phone.Start();
for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
{
    if (line.Trim().Length == 0)
        continue;
    if (Console.IsInputRedirected)
        Console.WriteLine("> " + line.Trim());
    Console.WriteLine(phone.Run(line));
    Console.WriteLine();
}
