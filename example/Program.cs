/*
 * Drives the provider from the command line: args[0] sets the buffer option, each following pair
 * gives an event code then its message, and the logged errors are printed before and after
 * Shutdown.
 */
using System;
using System.Collections.Specialized;
using System.Web.Management;
using Elmah;

public class AppEvent : WebBaseEvent
{
    public AppEvent(string message, int eventCode) : base(message, null, eventCode)
    {
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        var provider = new ElmahEventProvider();
        provider.Initialize("elmah", new NameValueCollection { { "buffer", args[0] } });
        // The loop steps by two, so an odd trailing argument is skipped; with four arguments only
        // i = 1 runs.
        for (var i = 1; i + 1 < args.Length; i += 2)
        {
            provider.ProcessEvent(new AppEvent(args[i + 1], int.Parse(args[i])));
        }
        Console.WriteLine(ErrorLog.Default.Errors.Count + " logged before shutdown");
        provider.Shutdown();
        foreach (var error in ErrorLog.Default.Errors)
        {
            Console.WriteLine(error.StatusCode + " " + error.Message);
        }
    }
}
