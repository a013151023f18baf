using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The engine stand-in's scene and clock are shared: tests that run frames join this collection, which runs alone.
    [CollectionDefinition("Engine", DisableParallelization = true)]
    public class EngineCollection { }

    [Collection("Engine")]
    public class EngineTests
    {
        /// <summary>
        /// At the default of 0.05 seconds per frame, four frames make up 0.2 seconds.
        /// </summary>
        static void Frames(int n, float dt = 0.05f) { for (int i = 0; i < n; i++) Engine.Frame(dt); }

        [Fact]
        public void ClipPanelPluginEvensTheScaleAfterItsStartCoroutineWaits()
        {
            var parent = new GameObject("panel");
            var go = new GameObject("clip");
            go.transform.parent = parent.transform;
            go.transform.localScale = new Vector3(1f, 2f, 3f);
            var a = new GameObject("a"); a.transform.parent = go.transform; a.transform.localPosition = new Vector3(5f, 0f, 0f);
            var b = new GameObject("b"); b.transform.parent = go.transform;
            var plugin = go.AddComponent<ClipPanelPlugin>();
            plugin.direction = ClipPanelPlugin.ScrollDirection.vertical;

            Frames(1);
            // After a single frame the scale is still untouched, so the change must come after the
            // coroutine's wait.
            Assert.Equal(new Vector3(1f, 2f, 3f), go.transform.localScale);
            Frames(3);

            Assert.Equal(new Vector3(2f, 2f, 2f), go.transform.localScale);
            Assert.Same(parent.transform, go.transform.parent);
            Assert.Equal(new[] { a.transform, b.transform }, new[] { go.transform.GetChild(0), go.transform.GetChild(1) });
            // The x scale went from 1 to 2, so a can stay at a world x of 5 only if its local x
            // was halved to 2.5. The parent and the child order are checked to be unchanged as
            // well.
            Assert.Equal(new Vector3(5f, 0f, 0f), a.transform.position);
            Assert.False(plugin.enabled);
            Object.DestroyImmediate(parent);
        }

        [Fact]
        public void CommonNodeInstantiatesItsNodesWhenItsCopyComesAlive()
        {
            var node = new GameObject("node");
            node.AddComponent<CommonNode>();
            var template = new GameObject("template");
            template.SetActive(false);
            template.AddComponent<CommonNode>().NodeList.Add(node);

            var copy = (GameObject)Object.Instantiate(template);
            Assert.Single(copy.GetComponent<CommonNode>().NodeList);
            // A copy made while the template is inactive keeps the template's node list but has no
            // children yet.
            Assert.Equal(0, copy.transform.childCount);
            copy.SetActive(true);

            Assert.Equal("node(Clone)", copy.transform.GetChild(0).name);
            Assert.NotNull(copy.transform.GetChild(0).GetComponent<CommonNode>());
            // Activating the copy turns its one listed node into the child "node(Clone)" and
            // empties the copy's list, while the template's list stays as it was.
            Assert.Empty(copy.GetComponent<CommonNode>().NodeList);
            Assert.Single(template.GetComponent<CommonNode>().NodeList);
            Object.DestroyImmediate(copy); Object.DestroyImmediate(template); Object.DestroyImmediate(node);
        }

        [Fact]
        public void WaitForSecondsActionKeepsToScaledTime()
        {
            var go = new GameObject("timer");
            int calls = 0;
            go.AddComponent<CommonNode>().StartWaitForSeconds(0.2f, () => calls++);
            try
            {
                Time.timeScale = 0f;
                // With timeScale at 0, ten frames add no scaled time. At 1, five frames add 0.25
                // seconds, which passes 0.2 and gives exactly one call.
                Frames(10);
                Assert.Equal(0, calls);
                Time.timeScale = 1f;
                Frames(5);
                Assert.Equal(1, calls);
            }
            finally { Time.timeScale = 1f; Object.DestroyImmediate(go); }
        }
    }
}
