// Stand-in for the Soomla plug-ins' ObjectDictionary (namespace Soomla), the serializable
// string-to-string settings map held by src/Soomla/Traceback/SoomlaTracebackEditorScript.cs, which
// uses its indexer and TryGetValue.
using System;
using System.Collections.Generic;

namespace Soomla
{
    [Serializable]
    public class ObjectDictionary : Dictionary<string, string>
    {
    }
}
