/*
 * Collects the files that a FileListerWorker returns for a directory, running it in a fork-join
 * pool during construction, and hands that list out in several forms: iteration, an array, a
 * shuffled split into two copied sublists inside a Pair, and a blocking queue for consumers.
 * loadQueue copies the list into fileQueue, and takeFile and moreFiles read from it, so loadQueue
 * or putFile must come first or takeFile blocks. The loaded flag tells getFileQueue, moreFiles and
 * getSublists that loading has finished. A second queue holds directories, filled by the queue
 * constructor and addDirectory and drained by getNextDirectory. Interrupts go to
 * ExceptionHandler.handleException, which prints and returns, so each method carries on
 * afterwards.
 */
using System;
using System.Collections;

namespace edu.quaromex.lorsatix.utility
{
    [global::IKVM.Attributes.Implements(new string[] 
    {
        "java.lang.Iterable"
    })]
    [global::IKVM.Attributes.Signature("Ljava/lang/Object;Ljava/lang/Iterable<Ljava/io/File;>;")]
    public class FileLister : global::java.lang.Object, global::java.lang.Iterable, global::System.Collections.IEnumerable
    {

        static FileLister()
        {
            logger = global::org.slf4j.LoggerFactory.getLogger(global::ikvm.@internal.ClassLiteral<FileLister>.Value);
        }

        public virtual global::java.io.File getDirectory()
        {
            return this.directory;
        }

        public virtual bool getLoaded()
        {
            return this.loaded;
        }

        // Puts the given file at the tail of fileQueue through putFile; both take the lock on
        // this, which is re-entrant, so the nested lock does not block.
        public virtual void putPoison(global::java.io.File poison)
        {
            lock (this)
            {
                this.putFile(poison);
            }
        }

        // recursiveLoadDirectory blocks until the worker finishes and loaded is set afterwards, so
        // an instance built here already reports loaded; maxThread is stored as given.
        public FileLister(string directory, int maxThread)
            : base()
        {
            this.fileQueue = new global::java.util.concurrent.LinkedBlockingQueue();
            this.fileList = new global::java.util.ArrayList();
            this.dictionaryList = new global::java.util.ArrayList();
            this.sampleList = new global::java.util.ArrayList();
            this.loaded = false;
            this.sharedDirectoryQueue = new global::java.util.concurrent.LinkedBlockingQueue();
            this.directory = new global::java.io.File(directory);
            this.maxThread = maxThread;
            this.recursiveLoadDirectory(directory, this.fileList);
            this.loaded = true;
        }

        // Copies every listed file into fileQueue in list order; the queue has no capacity limit,
        // so put does not wait. Calling this twice queues each file twice, and a file whose put is
        // interrupted is reported and skipped.
        public virtual void loadQueue()
        {
            global::java.util.Iterator iterator = this.fileList.iterator();
            while (iterator.hasNext())
            {
                global::java.io.File file = (global::java.io.File)iterator.next();
                try
                {
                    this.fileQueue.put(file);
                }
                catch (global::java.lang.InterruptedException ex)
                {
                    global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(ex);
                }
            }
            this.setLoaded();
        }

        public virtual global::java.io.File takeFile()
        {
            try
            {
                // Blocks until a file is queued; on interruption it logs the thread id and stack,
                // reports the exception and returns null, so callers get null as well as any
                // poison file.
                return (global::java.io.File)this.fileQueue.take();
            }
            catch (global::java.lang.InterruptedException ex)
            {
                logger.error("takeFile", new global::java.lang.StringBuilder().append("thread_id = ").append(global::java.lang.Thread.currentThread().getId()).toString());
                logger.error("takeFile", global::java.util.Arrays.toString(global::java.lang.Thread.currentThread().getStackTrace()));
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(ex);
            }
            return null;
        }

        public virtual global::edu.quaromex.lorsatix.utility.Pair getSublists(double dictionarySize, double sampleSize)
        {
            lock (this)
            {
                // Polls every 100 ms while holding the lock on this until loaded is true; the path
                // constructors set it before returning, so only an instance from the queue
                // constructor can wait here.
                while (!this.getLoaded())
                {
                    try
                    {
                        global::java.lang.Thread.sleep(100L);
                        logger.info("[getLoaded = when filelister is ready]  sleeping");
                    }
                    catch (global::java.lang.InterruptedException ex)
                    {
                        global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(ex);
                    }
                }
                if (dictionarySize < 0.0 || sampleSize < 0.0)
                {
                    global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception(new global::java.lang.StringBuilder().append("FileLister: Negative size parameter(s): dictionarySize = ").append(dictionarySize).append("  sampleSize = ").append(sampleSize).toString()));
                }
                // Sizes below 1.0 are multiplied by ten times the file count and rounded half up;
                // sizes of 1.0 or more are truncated. With 40 files, 0.05 gives 0.05 × 10 × 40 +
                // 0.5 = 20.5, cast to 20, and 7.9 gives 7.
                int dictionaryCount = (int)((dictionarySize < 1.0) ? (dictionarySize * 10.0 * this.fileList.size() + 0.5) : dictionarySize);
                int sampleCount = (int)((sampleSize < 1.0) ? (sampleSize * 10.0 * this.fileList.size() + 0.5) : sampleSize);
                logger.info("dictionaryCount= {}", global::java.lang.Integer.valueOf(dictionaryCount));
                logger.info("sampleCount= {}", global::java.lang.Integer.valueOf(sampleCount));
                // Both tests reduce to dictionaryCount + sampleCount > fileList.size(); for
                // example 20 + 25 against 40 files trips it. The report goes through
                // handleException, which prints and returns.
                if (dictionaryCount > this.fileList.size() - sampleCount || sampleCount > this.fileList.size() - dictionaryCount)
                {
                    global::java.lang.System.@out.println("ERROR");
                    global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception(global::java.lang.String.format("%s%n  %s%n  %s%n  %s%n", new object[]
                    {
                    "FileLister: Incompatible parameters: dictionary files + sample files <= total directory files",
                    new global::java.lang.StringBuilder().append("Total directory files: ").append(this.fileList.size()).toString(),
                    new global::java.lang.StringBuilder().append("Requested number of dictionary files: ").append(dictionaryCount).toString(),
                    new global::java.lang.StringBuilder().append("Requested number of sample files: ").append(sampleCount).toString()
                    })));
                    logger.error("[SEVERE] Dictionary count > fileListSize - dictionaryCount");
                }
                logger.info("[fileList size] {}", global::java.lang.Integer.valueOf(this.fileList.size()));
                // Shuffles fileList in place, so the order seen by iterator, getFileListerList,
                // getFileListerArray and toString changes after each call.
                global::java.util.Collections.shuffle(this.fileList);
                global::java.util.ArrayList outputDictionaryList = new global::java.util.ArrayList();
                global::java.util.ArrayList outputSampleList = new global::java.util.ArrayList();
                // The first dictionaryCount shuffled entries go to the first list and the next
                // sampleCount to the second, so no position lands in both; addAll copies the
                // subList views, so the results do not follow later changes to fileList.
                outputDictionaryList.addAll(this.fileList.subList(0, dictionaryCount));
                outputSampleList.addAll(this.fileList.subList(dictionaryCount, dictionaryCount + sampleCount));
                logger.info("[outputDictionaryList size] {}", global::java.lang.Integer.valueOf(outputDictionaryList.size()));
                logger.info("[outputSampleList size] {} ", global::java.lang.Integer.valueOf(outputSampleList.size()));
                global::java.lang.System.@out.println("FileLister: createSublists: completed");
                return new global::edu.quaromex.lorsatix.utility.Pair(outputDictionaryList, outputSampleList);
            }
        }

        // Same as the first constructor except the stored thread count is the processor count and
        // the loaded size is passed to Global.debug.
        public FileLister(string directory)
            : base()
        {
            this.fileQueue = new global::java.util.concurrent.LinkedBlockingQueue();
            this.fileList = new global::java.util.ArrayList();
            this.dictionaryList = new global::java.util.ArrayList();
            this.sampleList = new global::java.util.ArrayList();
            this.loaded = false;
            this.sharedDirectoryQueue = new global::java.util.concurrent.LinkedBlockingQueue();
            this.directory = new global::java.io.File(directory);
            this.maxThread = global::java.lang.Runtime.getRuntime().availableProcessors();
            this.recursiveLoadDirectory(directory, this.fileList);
            global::edu.quaromex.lorsatix.utility.Global.debug("FileListerSize: ", global::java.lang.Integer.valueOf(this.fileList.size()));
            this.loaded = true;
        }

        // Returns a new array sized to the current list, so changes to the array do not reach
        // fileList.
        public virtual global::java.io.File[] getFileListerArray()
        {
            return (global::java.io.File[])this.fileList.toArray(new global::java.io.File[this.fileList.size()]);
        }

        // Creates a fresh fork-join pool per call and polls the worker once a second until it is
        // done, so construction can take up to a second longer than the worker; an interrupted
        // sleep is printed and polling resumes. The pool is shut down before join, whose finished
        // result is cast to a collection and appended to the given list.
        [global::IKVM.Attributes.Signature("(Ljava/lang/String;Ljava/util/ArrayList<Ljava/io/File;>;)V")]
        private void recursiveLoadDirectory(string directory, global::java.util.ArrayList fileList)
        {
            global::java.util.concurrent.ForkJoinPool forkJoinPool = new global::java.util.concurrent.ForkJoinPool();
            global::edu.quaromex.lorsatix.utility.FileListerWorker worker = new global::edu.quaromex.lorsatix.utility.FileListerWorker(directory);
            forkJoinPool.execute(worker);
            while (!worker.isDone())
            {
                try
                {
                    global::java.util.concurrent.TimeUnit.SECONDS.sleep(1L);
                }
                catch (global::java.lang.InterruptedException ex)
                {
                    global::java.lang.Throwable.instancehelper_printStackTrace(ex);
                }
            }
            forkJoinPool.shutdown();
            fileList.addAll((global::java.util.Collection)worker.join());
        }

        // Lets moreFiles return false on an empty queue and makes getFileQueue return the queue.
        internal virtual void setLoaded()
        {
            this.loaded = true;
        }

        // The lock on this orders producers with putPoison; on interruption the file is not queued
        // and the thread id and stack are logged.
        internal virtual void putFile(global::java.io.File file)
        {
            lock (this)
            {
                try
                {
                    this.fileQueue.put(file);
                }
                catch (global::java.lang.InterruptedException ex)
                {
                    logger.error("putFile", "thread_id = {}", global::java.lang.Long.valueOf(global::java.lang.Thread.currentThread().getId()));
                    logger.error("putFile {}", global::java.util.Arrays.toString(global::java.lang.Thread.currentThread().getStackTrace()));
                    global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(ex);
                }
            }
        }

        // Appends under the lock on this so concurrent callers of addFile do not modify the
        // ArrayList at once.
        internal virtual void addFile(global::java.io.File file)
        {
            lock (this)
            {
                this.fileList.add(file);
            }
        }

        // Writes each file's path on its own line ending with the platform line separator; an
        // empty list gives an empty string.
        public override string toString()
        {
            global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
            global::java.util.Iterator iterator = this.fileList.iterator();
            while (iterator.hasNext())
            {
                global::java.io.File file = (global::java.io.File)iterator.next();
                stringBuilder.append(global::java.lang.String.format("%s%n", new object[]
                {
                file.toString()
                }));
            }
            return stringBuilder.toString();
        }

        // Returns the live list, not a copy: changes by the caller alter this object, and
        // getSublists reorders it.
        [global::IKVM.Attributes.Signature("()Ljava/util/ArrayList<Ljava/io/File;>;")]
        public virtual global::java.util.ArrayList getFileListerList()
        {
            return this.fileList;
        }

        // Returns null until loaded is true; only an instance from the queue constructor can see
        // null, until setLoaded or loadQueue runs.
        [global::IKVM.Attributes.Signature("()Ljava/util/concurrent/LinkedBlockingQueue<Ljava/io/File;>;")]
        public virtual global::java.util.concurrent.LinkedBlockingQueue getFileQueue()
        {
            if (this.loaded)
            {
                return this.fileQueue;
            }
            return null;
        }

        // Copies the given queue's current elements into sharedDirectoryQueue for
        // getNextDirectory; no directory is walked, so fileList stays empty and loaded stays false
        // until setLoaded or loadQueue.
        [global::IKVM.Attributes.Signature("(Ljava/util/concurrent/LinkedBlockingQueue<Ljava/io/File;>;)V")]
        public FileLister(global::java.util.concurrent.LinkedBlockingQueue fileQueue)
            : base()
        {
            this.fileQueue = new global::java.util.concurrent.LinkedBlockingQueue();
            this.fileList = new global::java.util.ArrayList();
            this.dictionaryList = new global::java.util.ArrayList();
            this.sampleList = new global::java.util.ArrayList();
            this.loaded = false;
            this.sharedDirectoryQueue = new global::java.util.concurrent.LinkedBlockingQueue();
            this.directory = null;
            this.maxThread = global::java.lang.Runtime.getRuntime().availableProcessors();
            this.sharedDirectoryQueue.addAll(fileQueue);
        }

        // Walks fileList directly, so the order follows the last shuffle done by getSublists.
        [global::IKVM.Attributes.Signature("()Ljava/util/Iterator<Ljava/io/File;>;")]
        public virtual global::java.util.Iterator iterator()
        {
            return this.fileList.iterator();
        }

        public virtual int size()
        {
            return this.fileList.size();
        }

        public virtual int fileQueueSize()
        {
            return this.fileQueue.size();
        }

        // Polls fileQueue every 100 ms: a queued head gives true, an empty queue once loaded gives
        // false, otherwise it keeps waiting and reports any interrupt. A true result reserves
        // nothing, so another consumer may take the file first and a following takeFile can block.
        public virtual bool moreFiles()
        {
            int done = 0;
            bool result = false;
            while (done == 0)
            {
                try
                {
                    if (this.fileQueue.peek() != null)
                    {
                        done = 1;
                        result = true;
                    }
                    if (this.loaded && this.fileQueue.peek() == null)
                    {
                        done = 1;
                        result = false;
                    }
                    if (done == 0)
                    {
                        global::java.lang.Thread.sleep(100L);
                    }
                }
                catch (global::java.lang.InterruptedException ex)
                {
                    global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(ex);
                }
            }
            return result;
        }

        // Blocks until sharedDirectoryQueue has an entry and returns null if interrupted.
        internal virtual global::java.io.File getNextDirectory()
        {
            global::java.io.File result = null;
            try
            {
                result = (global::java.io.File)this.sharedDirectoryQueue.take();
            }
            catch (global::java.lang.InterruptedException ex)
            {
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(ex);
            }
            return result;
        }

        // Adds to the tail of sharedDirectoryQueue, which has no capacity limit, logging before
        // and after; an interrupted put is reported and the directory is not added.
        internal virtual void addDirectory(global::java.io.File firstDirectory)
        {
            try
            {
                logger.info("[AddDirectory Method] Dic is: " + firstDirectory + " Thread is " + global::java.lang.Thread.currentThread().getName());
                this.sharedDirectoryQueue.put(firstDirectory);
            }
            catch (global::java.lang.InterruptedException innerE)
            {
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(innerE);
                logger.info("[AddDirectory Method] Interrupted Exception");
            }
            logger.info(" [addDirectory Method] Added a directory ", "exit");
        }

        // Directories waiting for getNextDirectory, filled by the queue constructor and
        // addDirectory.
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.Signature("Ljava/util/concurrent/BlockingQueue<Ljava/io/File;>;")]
        private global::java.util.concurrent.BlockingQueue sharedDirectoryQueue;

        // Files returned by the worker at construction or added through addFile; reordered by
        // getSublists.
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.Signature("Ljava/util/ArrayList<Ljava/io/File;>;")]
        private global::java.util.ArrayList fileList;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static readonly global::org.slf4j.Logger logger;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private int maxThread;

        // Read by getFileQueue, moreFiles and getSublists to tell whether loading has finished.
        private bool loaded;

        // Files waiting for consumers, filled by loadQueue, putFile and putPoison and drained by
        // takeFile.
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.Signature("Ljava/util/concurrent/LinkedBlockingQueue<Ljava/io/File;>;")]
        private global::java.util.concurrent.LinkedBlockingQueue fileQueue;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.Signature("Ljava/util/List<Ljava/io/File;>;")]
        private global::java.util.List dictionaryList;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.Signature("Ljava/util/List<Ljava/io/File;>;")]
        private global::java.util.List sampleList;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private global::java.io.File directory;

        // Lets C# foreach walk the same iterator as the Java iterable interface.
        [global::IKVM.Attributes.HideFromJava]
        global::System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new global::ikvm.lang.IterableEnumerator(this);
        }

    }
}
