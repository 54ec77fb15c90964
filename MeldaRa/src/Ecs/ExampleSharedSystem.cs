/*
 * A shared entity system that passes its pool to the SharedEntitySystem base and does nothing when
 * started.
 */
using MeldaRa.Ecs;

namespace MeldaRa.Ecs
{
    public class ExampleSharedSystem : SharedEntitySystem
    {
        public ExampleSharedSystem(SharedEntityPool playerEntityPool) : base(playerEntityPool)
        {

        }

        public override void Start()
        {

        }
    }
}
