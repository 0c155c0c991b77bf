/*
 * Holds two settable decimal values, Wert1 and Wert2.
 */
namespace Implementationen
{
  public class WertePaarDecimal
  {
    public decimal Wert1 { get; set; }
    public decimal Wert2 { get; set; }
  }
}
