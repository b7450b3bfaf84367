/*
 * Tests SceneVariables' key lookups and the state snapshots taken by GameObjectInfo and
 * GameObjectMessage. Each test builds plain objects, calls the lookup or save method once, then
 * checks the results through the getters.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SceneStateTests : World
    {
        [Fact]
        public void SceneVariablesLooksUpValuesByKey()
        {
            var vars = new GameObject("Scene").AddComponent<SceneVariables>();
            // Both entries share the key "speed"; the lookups return the first one's value.
            vars.SceneVariablesList = new List<SceneVariable>
            {
                new SceneVariable { Key = "speed", Value = "2.5" },
                new SceneVariable { Key = "speed", Value = "9" },
            };
            Assert.Equal("2.5", vars.GetValueStringByKey("speed"));
            Assert.Equal(2.5f, vars.GetValueFloatByKey("speed"));
            // Lookups are case-sensitive, and a missing key gives "-1" as a string and -1 as a
            // float.
            Assert.Equal("-1", vars.GetValueStringByKey("Speed"));
            Assert.Equal(-1f, vars.GetValueFloatByKey("missing"));
        }

        [Fact]
        public void SceneVariablesReadsADecimalPointUnderADecimalCommaLocale()
        {
            var vars = new GameObject("Scene").AddComponent<SceneVariables>();
            vars.SceneVariablesList = new List<SceneVariable> { new SceneVariable { Key = "speed", Value = "2.5" } };
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The German culture uses a comma as the decimal separator, yet "2.5" still reads as
            // 2.5, so the float parse does not follow the current culture; finally restores the
            // culture for other tests.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(2.5f, vars.GetValueFloatByKey("speed"));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void GameObjectInfoSavesTheObjectsState()
        {
            var parent = new GameObject("Parent");
            parent.transform.position = new Vector3(10, 0, 0);
            new GameObject("First").transform.SetParent(parent.transform);
            var go = new GameObject("Item");
            go.transform.SetParent(parent.transform);
            go.transform.localPosition = new Vector3(1, 2, 3);
            go.transform.localScale = new Vector3(2, 2, 1);
            go.transform.localEulerAngles = new Vector3(0, 0, 90);
            var info = go.AddComponent<GameObjectInfo>();
            // Deactivated after the component is added, so the saved active flag is false.
            go.SetActive(false);

            info.SaveAllCurrentState();

            // The world x adds the parent's 10 to the local 1.
            Assert.Equal(new Vector3(11, 2, 3), info.GetSavedWorldPos());
            Assert.Equal(new Vector3(1, 2, 3), info.GetSavedLocalPos());
            Assert.Equal(new Vector3(2, 2, 1), info.GetSavedLocalScale());
            Assert.Equal(90f, info.GetSavedLocalRotate().z, 3);
            // The saved z order is the sibling index: First is 0 and Item is 1.
            Assert.Equal(1, info.GetSavedZOrder());
            Assert.False(info.GetSavedActive());
            Assert.Same(parent.transform, info.GetSavedParentTr());
        }

        [Fact]
        public void GameObjectMessageSavesPositionScaleRotationAndParentOnly()
        {
            var parent = new GameObject("Parent");
            var go = new GameObject("Item");
            go.transform.SetParent(parent.transform);
            go.transform.localPosition = new Vector3(4, 5, 0);
            go.transform.localScale = new Vector3(3, 3, 3);
            var msg = go.AddComponent<GameObjectMessage>();

            msg.SaveAllCurrentState(go);

            Assert.Equal(new Vector3(4, 5, 0), msg.GetSavedLocalPos());
            Assert.Equal(new Vector3(3, 3, 3), msg.GetSavedScale());
            Assert.Same(parent.transform, msg.GetSavedParentTransform());
            // A size of 100 by 100 comes back although the test never sets one.
            Assert.Equal(new Vector2(100, 100), msg.GetSavedSize());
        }
    }
}
