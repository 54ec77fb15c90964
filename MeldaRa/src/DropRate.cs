/*
 * Serializable weighted drop entry whose quantity bounds default to 1, even with the parameterless
 * constructor.
 */
namespace MeldaRa
{
  [System.Serializable]
  public class DropRate
  {
    public int Weight;
    public int QuantityMin = 1;
    public int QuantityMax = 1;

    public DropRate(int weight, int quantityMin = 1, int quantityMax = 1)
    {
      Weight = weight;
      QuantityMin = quantityMin;
      QuantityMax = quantityMax;
    }

    public DropRate()
    {
    }
  }
}
