/*
 * Receives a one-string impression callback but neither stores nor invokes it before returning.
 */
using System;

public class GAMaxIntegration
{
    public static void ListenForImpressions(Action<string> callback) { }
}
