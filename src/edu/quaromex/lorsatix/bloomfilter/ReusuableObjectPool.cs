/*
 * Keeps a bounded set of reusable Factory objects so callers can borrow and return them instead of
 * building one each time. Idle objects wait in a blocking queue whose capacity is maxObjects, and
 * a shared atomic counter tracks every live object, whether idle or checked out. checkOut hands
 * back an idle object, creates a new one while under the cap, or else blocks until checkIn returns
 * one. optimize shrinks the idle set toward an expected demand.
 */
namespace edu.quaromex.lorsatix.bloomfilter
{
    using java.lang;
    using java.util.concurrent;
    using java.util.concurrent.atomic;

    public class ReusuableObjectPool : object
    {
        private LinkedBlockingQueue pool;
        private Factory factoryObject;
        private AtomicInteger numObjects;
        /// <summary>
        /// Used both as the queue capacity and as the ceiling on numObjects when checkOut decides
        /// whether to create.
        /// </summary>
        private readonly int maxObjects;

        private Factory create()
        {
            // The count rises before create() runs, so an object counts as live as soon as
            // creation begins.
            this.numObjects.getAndIncrement();
            return (Factory) this.factoryObject.create();
        }

        private void destroy(Factory obj)
        {
            obj.destroy();
            this.numObjects.getAndDecrement();
        }

        public ReusuableObjectPool(int maxObjects, Factory factoryObject)
        {
            // Starts at 1 because the constructor seeds the queue with factoryObject itself, which
            // counts as one live object.
            this.numObjects = new AtomicInteger(1);
            this.pool = new LinkedBlockingQueue(maxObjects);
            this.pool.add(factoryObject);
            this.factoryObject = factoryObject;
            this.maxObjects = maxObjects;
        }

        public virtual Factory checkOut()
        {
            // A new object is made only when none is idle and the cap is not reached; the check
            // and the count are made under one lock. Otherwise take() blocks until another caller
            // checks one in.
            lock (this)
            {
                if (this.pool.isEmpty() && (this.numObjects.get() < this.maxObjects))
                {
                    return this.create();
                }
            }
            try
            {
                return (Factory) this.pool.take();
            }
            catch (InterruptedException exception)
            {
                exception.printStackTrace();
                // After an interrupt, this creates an object without checking the cap.
                return this.create();
            }
        }

        public virtual void checkIn(Factory o)
        {
            // offer returns false when the queue already holds maxObjects items, and the surplus
            // object is then destroyed rather than kept.
            if (!this.pool.offer(o))
            {
                this.destroy(o);
            }
        }

        public virtual void optimize(int predictedObjectsInUse)
        {
            // Example: with 5 live objects and a prediction of 2, up to 3 idle objects are
            // destroyed. Checked-out objects stay in the count but are never polled here, so the
            // loop ends early once the queue is empty.
            int surplus = this.numObjects.get() - predictedObjectsInUse;
            while (true)
            {
                if (surplus <= 0)
                {
                    break;
                }
                Factory item = (Factory) this.pool.poll();
                if (item == null)
                {
                    break;
                }
                this.destroy(item);
                surplus--;
            }
        }
    }
}
