/*
 * Pins how the TK_TCGLIB_ERRORS enum prints: codes it defines print as member names.
 */
using System;
using Xunit;

namespace MigrationManager.Tests {
    
    public class ErrorCodeTests {
        
        [Fact]
        public void NativeCodesHaveTheirNamesAndUnknownCodesStayNumbers() {
            Assert.Equal("TK_TCGLIB_ERROR_TCPA_AUTHFAIL", ((TK_TCGLIB_ERRORS)(-2147220223)).ToString());
            Assert.Equal("TK_TCGLIB_ERROR_KEY_NOT_FOUND", ((TK_TCGLIB_ERRORS)(-2147219984)).ToString());
            // -1 is not defined, so ToString falls back to the number itself.
            Assert.False(Enum.IsDefined(typeof(TK_TCGLIB_ERRORS), -1));
            Assert.Equal("-1", ((TK_TCGLIB_ERRORS)(-1)).ToString());
        }
    }
}
