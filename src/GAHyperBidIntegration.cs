/*
 * A Unity component whose static method takes a one-string impression callback and never calls it.
 */
using UnityEngine;
using System;

public class GAHyperBidIntegration : MonoBehaviour
{
	public static void ListenForImpressions(Action<string> callback) { }
}
