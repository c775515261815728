/*
 * A fixed Guid, the same on every run, for the plug-in's settings.
 */
using System;

namespace MatrixPlugin
{
    static class GUIDs
    {
        public static readonly Guid Settings = new Guid("6b1c2f3e-8d4a-4e57-9a0b-3c7e5f912d48");
    }
}
