/*
 * Keeps the SharedEntityPool given to its constructor and offers an empty virtual Start for
 * subclasses to override.
 */
namespace MeldaRa.Ecs
{
    public class SharedEntitySystem
    {
        /// <summary>
        /// Set only by the constructor, with no null check.
        /// </summary>
        public SharedEntityPool EntityPool { get; private set; }

        public SharedEntitySystem(SharedEntityPool entityPool)
        {
            this.EntityPool = entityPool;
        }

        public virtual void Start()
        {
        }
    }
}
