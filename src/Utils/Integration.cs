/*
 * Looks up a runtime type from its name string.
 */
using System;

namespace MatrixPlugin.Utils {
    public class Integration {

        public static Type GetType(String clrType)
        {
            // Yields null rather than throwing when no type matches.
            return Type.GetType(clrType);
        }

    }
}
