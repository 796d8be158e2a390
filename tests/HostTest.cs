using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with no saved data and reads what the host prints.
public abstract class HostTest {
	readonly StringWriter printed = new StringWriter();

	protected HostTest() {
		PlayerPrefs.DeleteAll();
		Console.SetOut(printed);
	}

	protected string Printed => printed.ToString();
	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static Vector3 Position(string name) => Find(name).transform.position;
	protected static Vector3 Scale(string name) => Find(name).transform.localScale;
}
