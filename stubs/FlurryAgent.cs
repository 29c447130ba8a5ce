// Stand-in for the Flurry analytics service: it sends nothing and prints each call.
using System;

public class FlurryAgent
{
    public static readonly FlurryAgent Instance = new FlurryAgent();

    public void onStartSession(string apiKey) { Console.WriteLine("Flurry onStartSession " + apiKey); }
    public void onEndSession() { Console.WriteLine("Flurry onEndSession"); }
}
