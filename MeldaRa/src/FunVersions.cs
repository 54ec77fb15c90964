/*
 * Holds the client version as a static string field that any code can reassign.
 */
namespace MeldaRa { 
    public class FunVersions {
        public static string ClientVersion = "53";
    }
}
