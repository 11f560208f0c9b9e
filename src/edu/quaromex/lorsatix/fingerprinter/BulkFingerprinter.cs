using System;
using edu.quaromex.lorsatix.dictionary;
using java.io;
using edu.quaromex.lorsatix.utility;
using org.slf4j;
using java.util;
using java.lang;
using java.math;
using Dictionary = edu.quaromex.lorsatix.dictionary.Dictionary;

namespace edu.quaromex.lorsatix.fingerprinter
{
    public class BulkFingerprinter : java.lang.Object
    {

        protected internal Dictionary dict;
        protected internal Fingerprinter fingerprinter;
        protected internal string fingerprinterName;
        int maxThread;
        private List fpList;
        private int finishedThreadCount=0;
        private ArrayList fingerprint = new ArrayList();
        private static Logger logger = LoggerFactory.getLogger(typeof(BulkFingerprinter));

        /**
         * Use this BulkFingerprinter with computeAllFingerprints(String fingerprinterName, Dictionary dictionary, FileLister base)
         * if this is the case.
         */
        public BulkFingerprinter(int maxThread) {
            this.maxThread = maxThread;
            finishedThreadCount = 0;
            fpList = new ArrayList();
        }

        /// <summary>
        /// The name, file source and dictionary are not kept; they must be passed again to
        /// computeAllFingerprints.
        /// </summary>
        public BulkFingerprinter(string fingerprinterName, FileLister files, Dictionary dictionary, int maxThread)
        {
            this.maxThread = maxThread;
            finishedThreadCount = 0;
            fpList = new ArrayList();
        }

        /**
         * The number of threads defaults to the number of processors
         * in the system.
         */
        public BulkFingerprinter(string fingerprinterName, FileLister files, Dictionary dictionary)
        {
            // Uses one worker per processor the runtime reports.
            this.maxThread = java.lang.Runtime.getRuntime().availableProcessors();
            finishedThreadCount = 0;
            fpList = new ArrayList();
        }


        /// <summary>
        /// Locked so that appending and counting stay consistent when several workers finish at the
        /// same moment.
        /// </summary>
        internal virtual void putResults(List results)
        {
            lock (this)
            {
                Iterator i = results.iterator();
                while (i.hasNext())
                {
                    Fingerprint fp = (Fingerprint)i.next();
                    fpList.add(fp);
                }

                finishedThreadCount++;
            }

        }

        /// <summary>
        /// Builds the fingerprinter by name and binds it to the dictionary at once. This is the
        /// only constructor that keeps the dictionary or the name, and it fixes the thread count at
        /// 4.
        /// </summary>
        public BulkFingerprinter(Dictionary dict, string fingerprinterName)
        {
            this.maxThread = 4;
            fpList = new ArrayList();
            this.dict = dict;
            this.fingerprinter = (Fingerprinter) ObjectBuilder.buildObject(fingerprinterName);
            this.fingerprinter.setDictionary(dict);
            this.fingerprinterName = fingerprinterName;
        }

        /**
         * Computes and returns all fingerprints for a Base object. A Base object is a container
         * of files for which to compute fingerprints.
         * @param String fingerprinterName name of fingerprinter with which to compute fingerprints
         * @param Dictionary dictionary to use for computing fingerprints
         * @param FileLister base holds the set of files to fingerprint
         * @return A List of Fingerprint objects
         */
        public virtual List computeAllFingerprints(string fingerprinterName, Dictionary dictionary, FileLister @base)
        {

            logger.info("computeAllFingerprints Starting with {} threads", java.lang.Integer.valueOf(maxThread));
            // Each call starts with no results and no finished workers.
            fpList = new ArrayList();
            finishedThreadCount = 0;

            ArrayList fingerprinterWorkers = new ArrayList(maxThread);

            // A random 128-bit number is used as the poison file name so that it cannot match a
            // real file; workers stop when they receive this exact object.
            File poison = new File(new BigInteger(128, new java.util.Random()).toString());
            for (int i = 0; i < maxThread; i++) {

                    // Every worker gets the same file source and the same poison, and reports back
                    // to this object through putResults.
                    fingerprinterWorkers.add(i, new BulkFingerprinterWorker(fingerprinterName, dictionary, this, @base, poison));
                    ((BulkFingerprinterWorker)fingerprinterWorkers.get(i)).setName("Bulk Fingerprint Worker " + i);
                    ((BulkFingerprinterWorker)fingerprinterWorkers.get(i)).setDaemon(true);
                    ((BulkFingerprinterWorker)fingerprinterWorkers.get(i)).start();
            }

            // Waits until the file source says it has finished loading, so an idle worker is not
            // mistaken for one that has run out of work.
            while (!@base.getLoaded())
            {
                try
                {
                    java.lang.Thread.sleep(100);
                }
                catch (java.lang.InterruptedException e)
                {
                    ExceptionHandler.handleException(e);
                }
            }
            int everyoneIsDone = 0;
            while (everyoneIsDone == 0)
            {
                try
                {
                    java.lang.Thread.sleep(100);
                }
                catch (java.lang.InterruptedException e)
                {
                    ExceptionHandler.handleException(e);
                }

                int count = 0;
                Iterator workers = fingerprinterWorkers.iterator();
                while (workers.hasNext())
                {
                    BulkFingerprinterWorker worker = (BulkFingerprinterWorker)workers.next();
                    // A worker counts as done only when it is WAITING. Once all of them are
                    // waiting at the same sample, the queue is treated as drained.
                    if (worker.getState() == java.lang.Thread.State.valueOf("WAITING"))
                    {
                        count++;
                    }
                }
                if (count == fingerprinterWorkers.size())
                {
                    //Send poison file to all the workers.
                {
                        // One poison object is put once for all workers.
                        @base.putPoison(poison);
                    }
                    everyoneIsDone = 1;

                }
            }
            // Counts putResults calls against maxThread: each worker reports once, when the poison
            // reaches it. The counter is read without the lock.
            while (finishedThreadCount < maxThread)
            {
                try
                {
                    logger.info("computeAllFingerprints", "awaiting thread results");
                    java.lang.Thread.sleep(100);
                }
                catch (java.lang.InterruptedException e)
                {
                    ExceptionHandler.handleException(e);
                }
            }
            logger.info("computeAllFingerprints", "complete");
            return fpList;
        }
    }
}
