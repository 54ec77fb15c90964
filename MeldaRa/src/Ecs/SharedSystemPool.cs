/*
 * Builds three shared systems over one shared entity pool and starts each one before the
 * constructor returns.
 */
using MeldaRa;
using MeldaRa.Ecs;

namespace MeldaRa.Ecs
{
    public class SharedSystemPool
    {
        public SharedEntityPool EntityPool { get; private set; }

        public ExampleSharedSystem ExampleSharedSystem { get; private set; }
        public NewPlayerObjectiveSystem NewPlayerObjectiveSystem { get; private set; }
        public GachaSystem GachaSystem { get; private set; }

        public SharedSystemPool(SharedEntityPool entityPool)
        {
            this.EntityPool = entityPool;
            this.ExampleSharedSystem = new ExampleSharedSystem(entityPool);
            this.NewPlayerObjectiveSystem = new NewPlayerObjectiveSystem(entityPool);
            this.GachaSystem = new GachaSystem(entityPool);
            // Start runs only after all three systems exist, in this order; an exception from one
            // leaves the later systems unstarted.
            this.ExampleSharedSystem.Start();
            this.NewPlayerObjectiveSystem.Start();
            this.GachaSystem.Start();
        }
    }
}
