/*
 * Lists the regular files under a directory tree in parallel with fork/join. Each task scans one
 * directory, forks a child task per subdirectory and keeps the plain files, then joins the
 * children and merges their lists.
 */
using System;
using System.Runtime.Serialization;
using java.io;
using java.util;
using java.util.concurrent;

namespace edu.quaromex.lorsatix.utility
{
   [System.Serializable]
   public class FileListerWorker : RecursiveTask
   {
       protected FileListerWorker(SerializationInfo info, StreamingContext context) : base(info, context)
       {
       }

        internal FileListerWorker(string directoryName)
        {
            this.directoryName = directoryName;
        }

        private string directoryName;

        /// <summary>
        /// Joins each forked child in turn and appends its list; join blocks until that child's
        /// whole subtree is done.
        /// </summary>
        private void addResultsFromTasks(List list, List tasks)
        {
            for (Iterator it = tasks.iterator(); it.hasNext();)
            {
                FileListerWorker item = (FileListerWorker) it.next();
                list.addAll((Collection) item.join());
            }
        }

        protected override object compute()
        {
            ArrayList list = new ArrayList();
            File file = new File(directoryName);
            // listFiles returns null when the path is not a readable directory, which leaves the
            // result empty.
            File[] children = file.listFiles();
            ArrayList tasks = new ArrayList();

            if (children != null)
            {
                foreach (File childFile in children)
                {
                    // Matches anywhere in the full path, not only the name, so an entry such as
                    // ".github" is also skipped.
                    if (childFile.ToString().Contains(".DS_Store") || childFile.ToString().Contains(".svn") ||
                        childFile.ToString().Contains(".git"))
                    {
                        continue;
                    }
                    else
                    {
                        if (childFile.isDirectory())
                        {
                            FileListerWorker task = new FileListerWorker(childFile.getAbsolutePath());
                            task.fork();
                            tasks.add(task);
                        }
                        else
                        {
                            list.add(childFile);
                        }
                    }
                }
            }
            // Every child is forked before any join, so sibling subtrees run concurrently.
            addResultsFromTasks(list, tasks);
            
            return list;
        }
    }
}
