// Stand-in for the UMeng analytics SDK behind UMengConstant: records events in memory.
using System.Collections.Generic;

public static class UMengAnalytics
{
    public static readonly List<(string id, string label)> Events = new List<(string id, string label)>();

    public static void Event(string id, string label)
    {
        Events.Add((id, label));
    }
}
