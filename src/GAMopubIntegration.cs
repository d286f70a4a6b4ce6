/*
 * Its static method accepts a one-string impression callback, then does nothing with it.
 */
using System;

public class GAMopubIntegration
{
    public static void ListenForImpressions(Action<string> callback) { }
}
