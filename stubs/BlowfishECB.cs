// Stand-in for the BlowfishNET library's BlowfishECB, which no registry serves: only the members
// that mBackup calls, handing the cipher on to BouncyCastle's BlowfishEngine.
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;

namespace BlowfishNET
{
    public class BlowfishECB
    {
        public const int BLOCK_SIZE = 8;

        private BlowfishEngine _engine;

        public BlowfishECB(byte[] key, int offset, int length)
        {
            _engine = new BlowfishEngine();
            _engine.Init(true, new KeyParameter(key, offset, length));
        }

        // Encrypts the whole 8-byte blocks of the count; the bytes of a partial last block are
        // left as they are in the output.
        public int EncryptData(byte[] dataIn, int posIn, byte[] dataOut, int posOut, int count)
        {
            int blocks = count / BLOCK_SIZE;
            for (int block = 0; block < blocks; block++)
            {
                _engine.ProcessBlock(dataIn, posIn + block * BLOCK_SIZE, dataOut, posOut + block * BLOCK_SIZE);
            }
            return blocks * BLOCK_SIZE;
        }

        public void Invalidate()
        {
            _engine.Reset();
            _engine = null;
        }
    }
}
