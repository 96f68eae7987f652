/*
 * Loads a dependency manifest as a one-step coroutine: the first MoveNext runs the whole load at
 * once and returns true, and later calls return false. Load gets the manifest bundle from
 * AssetBundleManagerNew.LoadBundle and reads the text asset of the same name. It parses each
 * non-empty line not starting with # into a lowercase bundle name mapped to its lowercase
 * dependencies. Only after parsing does it pass itself to AssetBundleManagerNew.SetManifest for
 * its asset type. A missing bundle or text leaves dependencies empty and nothing registered, yet
 * IsDone still reports true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssetBundles
{
    /// <summary>
    /// 加载 bundle 清单（manifest）的操作，可 yield：清单是文本，每行 “bundle名[: 依赖1,依赖2]”
    /// </summary>
    public class AssetBundleLoadManifestOperation : IEnumerator
    {
        private readonly string manifestName;
        private readonly AssetType type;
        private bool done;

        public Dictionary<string, string[]> dependencies = new Dictionary<string, string[]>();

        public AssetBundleLoadManifestOperation(string manifestName, AssetType type)
        {
            this.manifestName = manifestName;
            this.type = type;
        }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            if (!done)
            {
                // done is set before Load, so a load that fails or throws is not retried by the
                // next MoveNext.
                done = true;
                Load();
                return true;
            }
            return false;
        }

        public void Reset()
        {
        }

        public bool IsDone()
        {
            return done;
        }

        private void Load()
        {
            AssetBundle bundle = AssetBundleManagerNew.LoadBundle(manifestName, type, false);
            if (bundle == null)
            {
                Debug.LogWarning("AssetBundleLoadManifestOperation: no manifest " + manifestName);
                return;
            }
            TextAsset text = bundle.LoadAsset<TextAsset>(manifestName);
            if (text == null)
            {
                return;
            }
            string[] lines = text.text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                int colon = line.IndexOf(':');
                // A line without a colon is a bundle with no dependencies. For example, "UI/A: b,
                // C" maps "ui/a" to ["b", "c"].
                string name = (colon >= 0 ? line.Substring(0, colon) : line).Trim().ToLower();
                string[] deps = new string[0];
                if (colon >= 0)
                {
                    deps = line.Substring(colon + 1).Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    for (int j = 0; j < deps.Length; j++)
                    {
                        deps[j] = deps[j].Trim().ToLower();
                    }
                }
                // If a bundle name appears twice, its last line wins.
                dependencies[name] = deps;
            }
            AssetBundleManagerNew.SetManifest(type, this);
        }
    }
}
