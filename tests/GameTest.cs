using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test plays a new game, as a new start of the player does: it runs again in a fresh load of
/// the game, its stand-ins and the example, so that no static state of another test's game is left.
/// What the game prints is kept in Output.
/// </summary>
public abstract class GameTest {
	protected readonly StringWriter Output = new StringWriter ();
	protected Game game;

	protected GameTest () {
		Console.SetOut (Output);
	}

	class FreshLoad : AssemblyLoadContext {
		public FreshLoad () : base (true) {
		}

		protected override Assembly Load (AssemblyName name) {
			var path = Path.Combine (AppContext.BaseDirectory, name.Name + ".dll");
			return new[] { "Stubs", "Game", "Example", "Tests" }.Contains (name.Name) ? LoadFromAssemblyPath (path) : null;
		}
	}

	/// <summary>
	/// True where the calling test has just run in a fresh load, and so is done here.
	/// </summary>
	protected bool Fresh ([CallerMemberName] string test = null) {
		if (AssemblyLoadContext.GetLoadContext (GetType ().Assembly) != AssemblyLoadContext.Default) {
			return false;
		}
		var tests = new FreshLoad ().LoadFromAssemblyName (GetType ().Assembly.GetName ());
		try {
			var type = tests.GetType (GetType ().FullName);
			type.GetMethod (test).Invoke (Activator.CreateInstance (type), null);
		} catch (TargetInvocationException e) {
			ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
		}
		return true;
	}

	protected void Start (int seed = 1) {
		game = new Game (seed);
	}

	protected void Tap (string name) {
		Assert.True (game.Tap (name), name + " is not active");
	}

	protected bool Active (string name) {
		return game.Find (name) != null;
	}

	protected int Count (string line) {
		return Output.ToString ().Split ('\n').Count (l => l.Trim () == line);
	}

	/// <summary>
	/// From the start to the order level, with the order's Next button shown.
	/// </summary>
	protected void ToOrder (int seed = 1) {
		Start (seed);
		Tap ("Play");
		game.Wait (1.2f);
	}

	/// <summary>
	/// From the start to the serve level, with the unlocked flavour 0 chosen.
	/// </summary>
	protected void ToServe () {
		ToOrder ();
		Tap ("Next");
		Tap ("Cake0");
	}

	/// <summary>
	/// Opens the unlock pop-ups of a locked flavour.
	/// </summary>
	protected void OpenUnlock (int seed = 1) {
		ToOrder (seed);
		Tap ("Next");
		Tap ("Cake4");
	}

	/// <summary>
	/// Waits until an object of that name is active, at most the given seconds.
	/// </summary>
	protected void WaitFor (string name, float seconds) {
		for (float t = 0; t < seconds && !Active (name); t += Game.Frame) {
			game.Wait (Game.Frame);
		}
		Assert.True (Active (name), name + " did not show");
	}

	protected static T Script<T> (GameObject go) where T : Component {
		return go.GetComponent<T> ();
	}
}
