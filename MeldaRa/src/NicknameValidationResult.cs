/*
 * Single-member enum: Ok is 0 and the only named result.
 */
namespace MeldaRa
{
    public enum NicknameValidationResult
    {
        Ok = 0,
    }
}
