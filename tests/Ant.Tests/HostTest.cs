// Base of the tests: a fresh engine, the app booted on its home level by the host, and the output a player sees.
using System;
using System.IO;
using System.Text.RegularExpressions;
using AntHost;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ant.Tests
{
	public abstract class HostTest : IDisposable
	{
		readonly StringWriter m_out = new StringWriter();
		readonly TextWriter m_console = Console.Out;
		readonly string m_prefs = Path.GetTempFileName();
		protected readonly CommandLoop Host;

		protected HostTest()
		{
			Console.SetOut(m_out);
			Host = new CommandLoop(m_out);
			Restart();
		}

		// A new run of the app on a fresh engine: the settings are read again from the saved preferences, the text layouts
		// from their file.
		protected void Restart()
		{
			Engine.Reset();
			PlayerPrefs.FilePath = m_prefs;
			foreach (var config in new[] { typeof(IWGameConfig), typeof(IWFontConfig) }) {
				config.GetField("m_Singleton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
			}
			Host.Boot();
		}

		// Runs host commands, one a line, and returns what they printed.
		protected string Run(string script)
		{
			int from = m_out.GetStringBuilder().Length;
			foreach (var line in script.Split('\n')) {
				Host.Execute(line);
			}
			return m_out.ToString().Substring(from);
		}

		protected string Output { get { return m_out.ToString(); } }

		protected string PrefsPath { get { return m_prefs; } }

		// How often a line of output appears, an animator's state, and a position within 0.01.
		protected static int Count(string text, string what) { return Regex.Matches(text, Regex.Escape(what)).Count; }

		protected static string State(string name) { return Find(name).GetComponent<Animator>().CurrentStateName(0); }

		protected static void At(string name, float x, float y)
		{
			var p = Find(name).transform.position;
			Assert.True(Mathf.Abs(p.x - x) < 0.01f && Mathf.Abs(p.y - y) < 0.01f, name + " at " + p);
		}

		protected static GameObject Find(string path)
		{
			var go = CommandLoop.Find(path);
			Assert.True(go != null, "no object " + path);
			return go;
		}

		public virtual void Dispose()
		{
			Engine.Reset();
			Caching.CleanCache();
			Console.SetOut(m_console);
			File.Delete(m_prefs);
		}
	}
}
