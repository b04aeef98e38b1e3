using System;
using System.IO;
using System.Linq;
using Android.Graphics;
using FapiProtocol.Core.Internals.Accessory;

namespace FapiProtocol.Droid.Internals
{
    internal class CommHiAnalyzer : CoderCommon, IFapiAccessoryDecoder
    {
        private byte[] _message;
        private byte[] _scheme;
        private int _messageLength;

        public byte[] RetrieveMessage(System.IO.Stream stream)
        {
            // Rewinding lets the same stream be decoded again after an earlier read.
            stream.Position = 0;
            using var bmp = BitmapFactory.DecodeStream(stream);
            Init(bmp);
            return RetrieveMessage(bmp, _messageLength);
        }

        private void Init(Bitmap bmp)
        {
            ExtractMetaInformation(bmp);
            ValidateImageFormat(bmp);
        }

        private void ValidateImageFormat(Bitmap bmp)
        {
            var imageFormat = bmp.GetBitmapInfo().Format;
            if (imageFormat != Format.Rgba8888)
            {
                throw new CodingException(ErrorCode.InputImageFormat,
                    $"The format {imageFormat} of the input image is invalid. Supported format is 32bit argb.");
            }

            // Each pixel takes four bytes, so the header and the message must both fit. For
            // example, a 2 x 2 image holds 16 bytes.
            if (bmp.Height * bmp.Width * 4 < _messageLength + HeaderLengthInBytes)
            {
                throw new CodingException(ErrorCode.InputImageSize,
                    $"Input image of size {bmp.Width} x {bmp.Height} is too small to hold the message of length {_messageLength} to be decoded");
            }
        }

        private void ExtractMetaInformation(Bitmap bmp)
        {
            // The length comes from one 8-bit channel, so a message can be at most 255 bytes.
            _messageLength = Color.GetRedComponent(bmp.GetPixel(0, 0));

            var schemeEncodingValue = (byte)Color.GetRedComponent(bmp.GetPixel(1, 0));
            // The check runs before the cast, so an unknown scheme byte raises a CodingException
            // rather than producing an undefined enum value.
            if (!Enum.IsDefined(typeof(EncodingScheme), schemeEncodingValue))
            {
                throw new CodingException(ErrorCode.SchemeIndex,
                    $"Coding scheme {schemeEncodingValue} is unknown");
            }

            var scheme = (EncodingScheme)schemeEncodingValue;

            if (scheme == EncodingScheme.Dynamic)
            {
                _scheme = RetrieveSchemeFromInputFile(bmp);
                ValidateScheme(_scheme);
            }
            else
            {
                // The table is reversed so that its entries line up with the blue, green, red,
                // alpha order used in RetrieveByteFromChannel.
                _scheme = EncodingSchemeTable[scheme].Reverse().ToArray();
            }
        }

        private static byte[] RetrieveSchemeFromInputFile(Bitmap bmp)
        {
            var schemePixel = bmp.GetPixel(2, 0);

            var alpha = (byte)Color.GetAlphaComponent(schemePixel);
            var red = (byte)Color.GetRedComponent(schemePixel);
            var green = (byte)Color.GetGreenComponent(schemePixel);
            var blue = (byte)Color.GetBlueComponent(schemePixel);

            return new[] { alpha, red, green, blue };
        }

        private byte[] RetrieveMessage(Bitmap bmp, int length)
        {
            // The first decoded message is cached. Later calls return it unchanged, even when they
            // pass a different bitmap or length.
            if (_message != null)
            {
                return _message;
            }

            _message = new byte[_messageLength];

            var dataPointer = Lock(bmp);

            var byteCount = bmp.Width * bmp.Height * 4;

            var argbValues = new byte[byteCount];
            System.Runtime.InteropServices.Marshal.Copy(dataPointer, argbValues, 0, byteCount);

            var index = 0;
            // Decoding starts after the header bytes that hold the length and scheme pixels.
            var i = HeaderLengthInBytes;

            while (index < length)
            {
                // Bytes in the locked buffer are read in the order blue, green, red, alpha.
                var blue = argbValues[i];
                var green = argbValues[i + 1];
                var red = argbValues[i + 2];
                var alpha = argbValues[i + 3];

                _message[index] = RetrieveByteFromChannel(alpha, red, green, blue);

                index++;
                i += 4;
            }

            Unlock(bmp);

            return _message;
        }

        private byte RetrieveByteFromChannel(byte alpha, byte red, byte green, byte blue)
        {
            var pixelData = new[] { blue, green, red, alpha };

            byte retrievedByte = 0;

            for (var j = 0; j < 4; j++)
            {
                var bits = ExtractBits(pixelData[j], _scheme[j]);
                // Each channel contributes _scheme[j] low bits, and the bits are appended in
                // order. With a scheme of 2,2,2,2, bits 11,01,00,10 give 0b11010010.
                retrievedByte = (byte)(bits | (retrievedByte << _scheme[j]));
            }

            return retrievedByte;
        }


        protected static IntPtr Lock(Bitmap bitmap)
        {
            return bitmap.LockPixels();
        }

        protected static void Unlock(Bitmap bitmap)
        {
            bitmap.UnlockPixels();
        }
    }
}
