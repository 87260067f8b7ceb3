// Stand-in for Unity's MonoBehaviour and coroutines: StartCoroutine runs a coroutine at once up to
// its first yield and the player loop (SceneManager.RunFrame) resumes it: null on the next frame,
// WaitForSeconds after that much game time, a WWW once it is done, a Coroutine or an IEnumerator
// once it has finished.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal Func<bool> waitingFor;
		internal bool finished;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			stack.Push(routine);
		}

		// Runs the coroutine up to its next yield; returns false once it has ended.
		internal void Step()
		{
			waitingFor = null;
			while (stack.Count > 0) {
				IEnumerator top = stack.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					Debug.LogError(e);
					finished = true;
					return;
				}
				if (!more) {
					stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested) {
					stack.Push(nested);
					continue;
				}
				if (current is WaitForSeconds wait) {
					// A small margin, so that time added up in steps is not a step late.
					double until = SceneManager.time + wait.seconds - 1e-6;
					waitingFor = () => SceneManager.time >= until;
				} else if (current is WWW www) {
					waitingFor = () => www.isDone;
				} else if (current is Coroutine other) {
					waitingFor = () => other.finished;
				} else {
					int frame = SceneManager.frameCount;
					waitingFor = () => SceneManager.frameCount > frame;
				}
				return;
			}
			finished = true;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine(this, routine);
			coroutine.Step();
			if (!coroutine.finished)
				SceneManager.AddCoroutine(coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null) {
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = method.Invoke(this, null) as IEnumerator;
			return routine == null ? null : StartCoroutine(routine);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			SceneManager.StopCoroutines(c => c.owner == this && c.routine == routine);
		}

		public void StopAllCoroutines()
		{
			SceneManager.StopCoroutines(c => c.owner == this);
		}
	}
}
