// Stand-in for the Unity engine (UnityEngine.Coroutine and the yield instructions): a routine that the
// frame loop (Engine) resumes in a later frame, once what it waits for (a WWW, an AsyncOperation) is
// done, or at the end of the same frame for WaitForEndOfFrame.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly IEnumerator routine;
		object waitFor;
		int yieldFrame;
		internal bool done;

		internal Coroutine(IEnumerator routine)
		{
			this.routine = routine;
		}

		internal bool AtEndOfFrame
		{
			get { return waitFor is WaitForEndOfFrame; }
		}

		// Whether what the routine waits for is over, so that it can go on this frame.
		internal bool Ready
		{
			get
			{
				if (done)
					return false;
				if (waitFor is WaitForEndOfFrame)
					return true;
				if (Time.frameCount == yieldFrame)
					return false;
				if (waitFor is WWW)
					return ((WWW)waitFor).isDone;
				if (waitFor is AsyncOperation)
					return ((AsyncOperation)waitFor).isDone;
				return true;
			}
		}

		internal void Step()
		{
			if (done)
				return;
			if (!routine.MoveNext())
			{
				done = true;
				return;
			}
			waitFor = routine.Current;
			yieldFrame = Time.frameCount;
		}
	}
}
