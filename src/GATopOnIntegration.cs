/*
 * Accepts a one-string impression callback, then returns without ever calling or saving it.
 */
using System;

public class GATopOnIntegration
{
	public static void ListenForImpressions(Action<string> callback) { }
}
