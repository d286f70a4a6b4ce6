/*
 * Takes a one-string impression callback, then returns at once without keeping or calling it.
 */
using System;

public class GAIronSourceIntegration
{
    public static void ListenForImpressions(Action<string> callback) { }
}
