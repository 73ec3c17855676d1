// Stand-in for the vendor's analytics plug-in (AnalyAdapter): the events are recorded where a test can read them.
using System.Collections.Generic;

public class AnalyAdapter
{
    private static readonly AnalyAdapter instance = new AnalyAdapter();

    public readonly List<string> events = new List<string>();

    public static AnalyAdapter getInstance() { return instance; }

    public void rateus() { events.Add("rateus"); }
    public void startLevel(string name) { events.Add("startLevel " + name); }
    public void payProp(int type, string productId, int count, int channel) { events.Add("payProp " + productId); }
}
