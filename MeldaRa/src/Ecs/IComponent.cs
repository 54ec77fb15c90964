/*
 * Components expose an integer identifier through a separate getter and setter pair.
 */
namespace MeldaRa.Ecs {
    public interface IComponent {
        int GetComponentId();
        void SetComponentId(int id);
    }
}
