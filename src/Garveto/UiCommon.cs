using System;
using System.Collections.Generic;
using UnityEngine;

namespace Garveto {
    /// <summary>
    /// Text helpers of the interface.
    /// </summary>
    public static class UiCommon {
        /// <summary>
        /// Pages are parted by a blank line unless other separators are given.
        /// </summary>
        private static readonly string[] PAGE_SEPARATORS = { "\n\n" };

        /// <summary>
        /// Splits a text into its pages; null for no text.
        /// </summary>
        public static List<string> SplitMessage(string message, string[] separators) {
            if (message == null) {
                return null;
            }
            return new List<string>(message.Split(separators ?? PAGE_SEPARATORS, StringSplitOptions.None));
        }
    }
}
