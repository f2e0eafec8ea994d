// Stands in for the media engine's object pointers (COM interface pointers). The program keeps
// each engine object in a 32-bit int field, so the stand-in hands out small positive int handles.
using System.Collections.Generic;

namespace MediaEngine {
    internal static class HandleTable {
        private static readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        private static int lastHandle;

        internal static int Add(object obj) {
            lock (objects) {
                lastHandle++;
                objects[lastHandle] = obj;
                return lastHandle;
            }
        }
        internal static T Get<T>(int handle) where T : class {
            lock (objects) {
                object obj;
                objects.TryGetValue(handle, out obj);
                return obj as T;
            }
        }
        internal static void Remove(int handle) {
            lock (objects) {
                objects.Remove(handle);
            }
        }
    }
}
