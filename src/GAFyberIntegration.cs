/*
 * Accepts a one-string impression callback, then returns without storing or invoking it.
 */
using System;

public class GAFyberIntegration
{
    public static void ListenForImpressions(Action<string> callback) { }
}
