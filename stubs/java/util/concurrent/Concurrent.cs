// Stand-in for java.util.concurrent: blocking queues, executors, futures and fork/join tasks.
using java.lang;

namespace java.util.concurrent
{
	public interface Callable { object call(); }
	public interface Future { object get(); }
	public interface BlockingQueue : Collection
	{
		void put(object o);
		object take();
	}

	public partial class ExecutionException : java.lang.Exception
	{
		public ExecutionException(global::System.Exception cause) : base(cause) { }
	}

	/// <summary>A FIFO queue with an optional capacity; take and put block (the thread shows WAITING).</summary>
	public partial class LinkedBlockingQueue : AbstractCollection, BlockingQueue
	{
		private readonly global::System.Collections.Generic.LinkedList<object> items = new global::System.Collections.Generic.LinkedList<object>();
		private readonly int capacity;
		public LinkedBlockingQueue() : this(int.MaxValue) { }
		/// <summary>
		/// The capacity is not checked here, while Java's LinkedBlockingQueue throws
		/// IllegalArgumentException when it is zero or negative.
		/// </summary>
		public LinkedBlockingQueue(int capacity) { this.capacity = capacity; }

		/// <summary>
		/// Null elements are queued here by put, offer and add alike, while Java's queue throws
		/// NullPointerException for them.
		/// </summary>
		public virtual void put(object o)
		{
			lock (items)
			{
				while (items.Count >= capacity) Thread.waiting(() => global::System.Threading.Monitor.Wait(items));
				items.AddLast(o);
				global::System.Threading.Monitor.PulseAll(items);
			}
		}
		public virtual object take()
		{
			lock (items)
			{
				while (items.Count == 0) Thread.waiting(() => global::System.Threading.Monitor.Wait(items));
				return removeFirst();
			}
		}
		public virtual bool offer(object o)
		{
			lock (items)
			{
				if (items.Count >= capacity) return false;
				items.AddLast(o);
				global::System.Threading.Monitor.PulseAll(items);
				return true;
			}
		}
		public override bool add(object o)
		{
			if (!offer(o)) throw new IllegalStateException("Queue full");
			return true;
		}
		public virtual object poll() { lock (items) return items.Count == 0 ? null : removeFirst(); }
		public virtual object peek() { lock (items) return items.Count == 0 ? null : items.First.Value; }
		public override int size() { lock (items) return items.Count; }
		public override void clear() { lock (items) { items.Clear(); global::System.Threading.Monitor.PulseAll(items); } }
		public override bool remove(object o)
		{
			lock (items)
			{
				for (var n = items.First; n != null; n = n.Next)
					if (Objects.equals(n.Value, o)) { items.Remove(n); global::System.Threading.Monitor.PulseAll(items); return true; }
				return false;
			}
		}
		public override Iterator iterator() { lock (items) return new ArrayList(new global::System.Collections.Generic.List<object>(items)).iterator(); }
		private object removeFirst()
		{
			object o = items.First.Value;
			items.RemoveFirst();
			global::System.Threading.Monitor.PulseAll(items);
			return o;
		}
	}

	public sealed partial class TimeUnit : Object
	{
		public static readonly TimeUnit SECONDS = new TimeUnit(1000);
		private readonly long millis;
		private TimeUnit(long millis) { this.millis = millis; }
		public long toMillis(long d) { return d * millis; }
		public void sleep(long d) { Thread.sleep(toMillis(d)); }
	}

	public interface ExecutorService
	{
		List invokeAll(Collection tasks);
		void shutdown();
	}

	public static partial class Executors
	{
		/// <summary>Runs at most nThreads tasks at a time; shutdown lets the pool end once its tasks are done.</summary>
		public static ExecutorService newFixedThreadPool(int nThreads) { return new TaskExecutor(nThreads); }

		private sealed class TaskExecutor : Object, ExecutorService
		{
			private readonly global::System.Threading.Tasks.ConcurrentExclusiveSchedulerPair threads;
			internal TaskExecutor(int nThreads) { threads = new global::System.Threading.Tasks.ConcurrentExclusiveSchedulerPair(global::System.Threading.Tasks.TaskScheduler.Default, nThreads); }
			public Future submit(Callable task)
			{
				return new TaskFuture(global::System.Threading.Tasks.Task.Factory.StartNew(() => task.call(), global::System.Threading.CancellationToken.None,
					global::System.Threading.Tasks.TaskCreationOptions.LongRunning, threads.ConcurrentScheduler));
			}
			public void shutdown() { threads.Complete(); }
			public List invokeAll(Collection callables)
			{
				ArrayList futures = new ArrayList();
				foreach (object c in callables) futures.add(submit((Callable)c));
				foreach (object f in futures) ((TaskFuture)f).await();
				return futures;
			}
		}

		private sealed class TaskFuture : Object, Future
		{
			private readonly global::System.Threading.Tasks.Task<object> task;
			internal TaskFuture(global::System.Threading.Tasks.Task<object> task) { this.task = task; }
			internal void await() { try { task.Wait(); } catch (global::System.AggregateException) { } }
			public object get()
			{
				try { return task.Result; }
				catch (global::System.AggregateException e) { throw new ExecutionException(e.InnerException); }
			}
		}
	}

	public partial class ForkJoinPool : Object
	{
		public ForkJoinPool() { }
		public void execute(ForkJoinTask task) { task.fork(); }
		/// <summary>
		/// Does nothing here, while Java's shutdown stops the pool from accepting new tasks.
		/// </summary>
		public void shutdown() { }
	}

	[global::System.Serializable]
	public abstract partial class ForkJoinTask : Object, Future, global::System.Runtime.Serialization.ISerializable
	{
		private global::System.Threading.Tasks.Task<object> task;
		protected ForkJoinTask() { }
		protected ForkJoinTask(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) { }
		public virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) { }
		internal abstract object exec();
		public ForkJoinTask fork()
		{
			task = global::System.Threading.Tasks.Task.Run(() => exec());
			return this;
		}
		public object join()
		{
			if (task == null) return invoke();
			try { return task.Result; }
			catch (global::System.AggregateException e) { throw e.InnerException is RuntimeException r ? r : new RuntimeException(e.InnerException); }
		}
		/// <summary>
		/// Runs exec without recording a result, so isDone stays false and a later join runs the
		/// task again, while Java's invoke leaves the task completed.
		/// </summary>
		public object invoke() { return exec(); }
		/// <summary>
		/// A failure comes out of join as a RuntimeException, while Java's ForkJoinTask.get throws
		/// ExecutionException.
		/// </summary>
		public object get() { return join(); }
		public bool isDone() { return task != null && task.IsCompleted; }
	}

	[global::System.Serializable]
	public abstract partial class RecursiveTask : ForkJoinTask
	{
		protected RecursiveTask() { }
		protected RecursiveTask(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
		protected abstract object compute();
		internal override object exec() { return compute(); }
	}
}

namespace java.util.concurrent.atomic
{
	public partial class AtomicInteger : java.lang.Number
	{
		private int value;
		public AtomicInteger(int value) { this.value = value; }
		internal override object unbox() { return get(); }
		public int get() { return global::System.Threading.Volatile.Read(ref value); }
		public int getAndIncrement() { return global::System.Threading.Interlocked.Increment(ref value) - 1; }
		public int getAndDecrement() { return global::System.Threading.Interlocked.Decrement(ref value) + 1; }
		public override int intValue() { return get(); }
		public override double doubleValue() { return get(); }
		public override bool equals(object o) { return ReferenceEquals(this, o); }
		public override int hashCode() { return global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
	}
}
