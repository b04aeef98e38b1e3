/*
 * Converts between random pairing ids and byte addresses offset by 0xF0.
 */
using System;
using Component.PairingIdSync.Model;

namespace Component.PairingIdSync.Helper
{
    public static class PairingAddressHelper
    {
        public static int GeneratePairingAddress()
        {
            // Random.Next excludes its upper bound, so n is 1..13 and the address is 0xF1..0xFD;
            // for n = 3 it is 0xF3.
            var randomId = new Random().Next(1, 14) + (byte) 0xF0;

            return (byte) randomId;
        }

        public static PairingId GetIdFromPairingAddress(this byte pairingAddress)
        {
            // Reverses the offset, so 0xF3 gives 3 on both sides; an address below 0xF0 yields a
            // negative id.
            var id = pairingAddress - 0xF0;

            return new PairingId
            {
                Right = id,
                Left = id
            };
        }

        public static PairingId GeneratePairingId()
        {
            var id = new Random().Next(1, 14);

            return new PairingId
            {
                Left = id,
                Right = id
            };
        }
    }
}
