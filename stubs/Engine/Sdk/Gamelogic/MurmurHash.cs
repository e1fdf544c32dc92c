// Stand-in for the Gamelogic Extensions hash function MurmurHash
// (Gamelogic.Extensions.Internal.HashFunctions), written from the calls in src/RoomWallManager.cs:
// new MurmurHash(seed) and GetHash(int, int, ...) giving a uint. It computes the 32-bit
// MurmurHash3 of the integers taken as little-endian 4-byte blocks.
namespace Gamelogic.Extensions.Internal.HashFunctions
{
    public class MurmurHash
    {
        private const uint C1 = 0xcc9e2d51;
        private const uint C2 = 0x1b873593;

        private readonly uint seed;

        public MurmurHash(int seed)
        {
            this.seed = (uint)seed;
        }

        public uint GetHash(params int[] data)
        {
            uint h = seed;

            for (int i = 0; i < data.Length; i++)
            {
                uint k = (uint)data[i];
                k *= C1;
                k = RotateLeft(k, 15);
                k *= C2;

                h ^= k;
                h = RotateLeft(h, 13);
                h = h * 5 + 0xe6546b64;
            }

            h ^= (uint)(data.Length * 4);

            h ^= h >> 16;
            h *= 0x85ebca6b;
            h ^= h >> 13;
            h *= 0xc2b2ae35;
            h ^= h >> 16;

            return h;
        }

        private static uint RotateLeft(uint x, int r)
        {
            return (x << r) | (x >> (32 - r));
        }
    }
}
