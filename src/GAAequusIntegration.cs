/*
 * Accepts an impression callback with two string arguments, then returns without storing or
 * calling it.
 */
using System;

public class GAAequusIntegration
{
    public static void ListenForImpressions(Action<string, string> callback) { }
}
