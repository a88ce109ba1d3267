using Xunit;

namespace SolreZo.Tests
{
    public class EncryptUtilsTests
    {
        [Fact]
        public void myDesEncrypt_GivesTheDesCipherAsUpperCaseHex()
        {
            // Expects upper-case hex with no separators: one eight-byte DES block gives sixteen
            // characters.
            byte[] key = { 0x66, 0x20, 0x11, 0x6B, 0xAC, 0x86, 0xA0, 0xBC };
            byte[] plaintext = { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };

            Assert.Equal("85E813540F0AB405", EncryptUtils.myDesEncrypt(plaintext, key));
        }
    }
}
