/*
 * Environment values numbered from 0; None is first, so default(AppEnv) is None.
 */
namespace MeldaRa
{
    public enum AppEnv
    {
        None,
        Development,
        Staging,
        Production,
        ConnectToProduction
    }
}
