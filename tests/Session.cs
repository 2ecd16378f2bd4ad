using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Prime31;
using UnityEngine;

// A new game through the example's host for each test, with the engine's log kept. The services'
// records are static, so they are cleared first, as a new run of the game has them.
class Session
{
    readonly Host host;
    readonly StringWriter log = new StringWriter();

    public Session()
    {
        PlayGameServices.signedIn = false;
        PlayGameServices.scores.Clear();
        PlayGameServices.achievements.Clear();
        GSConfig.isSignG = false;
        WebViewTest.ismoreGamesShowing = false;
        GoogleIAB.owned.Clear();
        GoogleIABManager.purchaseSucceededEvent = null;
        GoogleIABManager.purchaseFailedEvent = null;
        GoogleIABManager.queryInventorySucceededEvent = null;
        GoogleIABManager.queryInventoryFailedEvent = null;
        Console.SetError(log);
        host = new Host();
    }

    public string Log { get { return log.ToString(); } }

    public string Do(params string[] lines)
    {
        return string.Concat(lines.Select(host.Run));
    }

    public int Count(string logged)
    {
        return Regex.Matches(Log, Regex.Escape(logged)).Count;
    }

    // The product that billing was last asked for.
    public string Asked()
    {
        return Regex.Matches(Log, @"purchase of (\S+)").Last().Groups[1].Value;
    }
}
