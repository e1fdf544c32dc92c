/*
 * Declares SoomlaTracebackManifestTools, a class with no members.
 */
using UnityEngine;
using Soomla;

namespace Soomla.Traceback {
	public class SoomlaTracebackManifestTools {
	}
}
