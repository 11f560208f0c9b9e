// Stand-in for java.lang.Thread on System.Threading.Thread. getState() is tracked: RUNNABLE while
// running, WAITING while blocked in an untimed wait of the stand-in (queue take/put),
// TIMED_WAITING in sleep, TERMINATED after run.
namespace java.lang
{
	public partial class Thread : Object, Runnable
	{
		public sealed partial class State : Object
		{
			public static readonly State NEW = new State("NEW"), RUNNABLE = new State("RUNNABLE"), BLOCKED = new State("BLOCKED"),
				WAITING = new State("WAITING"), TIMED_WAITING = new State("TIMED_WAITING"), TERMINATED = new State("TERMINATED");
			private static readonly State[] all = { NEW, RUNNABLE, BLOCKED, WAITING, TIMED_WAITING, TERMINATED };
			private readonly string nameValue;
			private State(string name) { nameValue = name; }
			public static State valueOf(string name)
			{
				foreach (State s in all) if (s.nameValue == name) return s;
				throw new IllegalArgumentException("No enum constant java.lang.Thread.State." + name);
			}
			public override string toString() { return nameValue; }
		}

		[global::System.ThreadStatic] private static Thread current;
		private static int count;
		private readonly Runnable target;
		private global::System.Threading.Thread thread;
		private volatile State state = State.NEW;
		private string threadName;
		private bool daemon;

		public Thread() : this(null, null) { }
		public Thread(Runnable target, string name)
		{
			this.target = target;
			// Unnamed threads count from Thread-1, whereas Java's first is Thread-0.
			threadName = name ?? "Thread-" + global::System.Threading.Interlocked.Increment(ref count);
		}

		public static Thread currentThread()
		{
			if (current == null)
			{
				current = new Thread(null, global::System.Threading.Thread.CurrentThread.Name ?? "main");
				current.thread = global::System.Threading.Thread.CurrentThread;
				current.state = State.RUNNABLE;
			}
			return current;
		}

		public virtual void run() { target?.run(); }

		public virtual void start()
		{
			if (state != State.NEW) throw new IllegalStateException("Thread already started");
			state = State.RUNNABLE;
			thread = new global::System.Threading.Thread(() =>
			{
				current = this;
				try { run(); }
				catch (global::System.Threading.ThreadInterruptedException) { }
				catch (global::System.Exception e)
				{
					// Prints only this line, whereas Java's default handler also prints the stack
					// trace.
					System.err.println("Exception in thread \"" + threadName + "\" " + Throwable.instancehelper_toString(e));
				}
				finally { state = State.TERMINATED; }
			}) { IsBackground = daemon, Name = threadName };
			thread.Start();
		}

		public virtual State getState() { return state; }
		public virtual string getName() { return threadName; }
		public virtual void setName(string name) { threadName = name; }
		public virtual void setDaemon(bool on) { daemon = on; }
		/// <summary>
		/// Gives 0 before start, whereas Java assigns the id when the Thread is built.
		/// </summary>
		public virtual long getId() { return thread?.ManagedThreadId ?? 0; }
		/// <summary>
		/// Always captures the calling thread's stack, not this thread's as Java does, and keeps
		/// this stub's own frames.
		/// </summary>
		public virtual StackTraceElement[] getStackTrace() { return StackTraceElement.of(new global::System.Diagnostics.StackTrace(true), 0); }
		public override string toString() { return "Thread[" + threadName + "]"; }

		public static void sleep(long millis)
		{
			currentThread().blocked(State.TIMED_WAITING, () => global::System.Threading.Thread.Sleep((int)millis));
		}

		/// <summary>Runs an untimed blocking wait of the current thread, showing WAITING meanwhile.</summary>
		internal static void waiting(global::System.Action wait) { currentThread().blocked(State.WAITING, wait); }

		private void blocked(State during, global::System.Action wait)
		{
			State before = state;
			state = during;
			try { wait(); }
			catch (global::System.Threading.ThreadInterruptedException) { throw new InterruptedException(); }
			finally { state = before; }
		}
	}
}
