// Stand-in for the licence dongle device's library PEncryptNewFZDog (not the product's code):
// LoginHelper calls it on a 32-bit system that is not the top edition. No dongle is ever present:
// Ini answers -1, the value LoginHelper itself uses for "no dongle found / error".
namespace PEncryptNewFZDog
{
    public interface IEncryptDog
    {
        int Ini(string param);
    }

    public class EncryptDog : IEncryptDog
    {
        public int Ini(string param)
        {
            return -1;
        }
    }
}
