using System.Security.Cryptography;

namespace Carpa
{
    /// <summary>
    /// The MD5 digest for the client, which the Silverlight runtime does not offer: ComputeHash
    /// gives the 16 bytes of the digest of what it is handed. The digest itself is the
    /// runtime's MD5.
    /// </summary>
    public class MD5 : HashAlgorithm
    {
        readonly System.Security.Cryptography.MD5 digest = System.Security.Cryptography.MD5.Create();

        public MD5()
        {
            HashSizeValue = 128;
        }

        public override void Initialize()
        {
            digest.Initialize();
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            digest.TransformBlock(array, ibStart, cbSize, null, 0);
        }

        protected override byte[] HashFinal()
        {
            digest.TransformFinalBlock(new byte[0], 0, 0);
            byte[] hash = digest.Hash;
            digest.Initialize();
            return hash;
        }
    }
}
