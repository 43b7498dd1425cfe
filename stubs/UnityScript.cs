// Stand-in for the UnityScript runtime: the scripts import these namespaces and use nothing
// from them. An empty namespace counts only in the same compilation, so this file is built
// with the scripts.
namespace UnityScript.Lang { }
