/*
 * Checks the Crypt encoders: DES round-trips a non-ASCII string and keeps an empty string empty,
 * MD5 gives the usual lowercase hex digest, and the Cysavan encoding round-trips.
 */
using Crypt;
using Xunit;

namespace OutlookMM.Tests
{
    public class CryptTests
    {
        [Fact]
        public void DesRoundTripAndEmptyString()
        {
            string encoded = DesCrypto.Encode("pässword");
            Assert.NotEqual("pässword", encoded);
            Assert.Equal("pässword", DesCrypto.Decode(encoded));
            Assert.Equal(string.Empty, DesCrypto.Encode(string.Empty));
            Assert.Equal(string.Empty, DesCrypto.Decode(string.Empty));
        }

        [Fact]
        public void Md5OfKnownString()
        {
            Assert.Equal("5d41402abc4b2a76b9719d911017c592", Md5Crypto.Encode("hello"));
        }

        [Fact]
        public void CysavanRoundTrip()
        {
            string encoded = CysavanCrypto.Encode("Key 123");
            // Here seven characters encode to fourteen.
            Assert.Equal(14, encoded.Length);
            // Decoding the upper-cased text must still work, so the decoder must not care about
            // case.
            Assert.Equal("Key 123", CysavanCrypto.Decode(encoded.ToUpper()));
        }
    }
}
