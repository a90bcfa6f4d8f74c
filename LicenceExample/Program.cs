using System;
using ModelObreLia;

// Prints this machine's MAC address and the trial or licence state that chLic.GetDetails gives
// (against the stand-in licence database when OBRELIA_LICENCE_DB is set). An optional argument is
// the licence key.
Console.WriteLine("MAC address: " + chLic.GetMacAddress());
Console.WriteLine("State: " + chLic.GetDetails(args.Length > 0 ? args[0] : string.Empty));
