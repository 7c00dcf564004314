/*
 * Tests the boss health panel and the bone-following component. Boss builds a 1000 HP boss with
 * two bars; the first two tests feed such bosses to the panel through InitBossInfo and check its
 * name, HP text, fill, bar count and hiding as damage lands. Follower builds a skeleton under a
 * root object, with a root bone and a "hand" bone, plus a follower at zPos -1. It keeps the
 * skeleton and bone in fields, so later tests can change flips, parents and transforms before
 * running a frame.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class BossAndBoneTests : GameTest
{
    /// <summary>
    /// Each boss has two bars of 1000 HP, set through curHPCount and maxHPCount; the panel shows
    /// this count as "X2".
    /// </summary>
    static CombatRole Boss(string name)
    {
        CombatRole boss = new GameObject(name).AddComponent<CombatRole>();
        boss.roleName = name;
        boss.roleAttr.curHP = boss.roleAttr.curMaxHP = 1000;
        boss.roleAttr.curHPCount = boss.roleAttr.maxHPCount = 2;
        return boss;
    }

    [Fact]
    public void BossBarFollowsDamageBarsAndDeath()
    {
        Start();
        UI_BossInfo info = ui.combatfieldPanel.bossInfo;
        CombatRole boss = Boss("Lich");
        info.InitBossInfo(boss);
        Assert.Equal("Lich", info.nameStr.text);
        Assert.Equal("1000/1000", info.hpText.text);
        Assert.True(info.hpbarCountRoot.activeSelf);
        Assert.Equal("X2", info.hpbarCountText.text);

        // Trace: 750 of 1000 leaves 250, so the fill is 250/1000 = 0.25. The next 250 empties the
        // first bar, so the text is expected back at 1000/1000 and the bar-count root hidden, as
        // one bar is left. The last 1000 empties the final bar and the whole panel hides.
        boss.TakeDamage(750, Vector2.zero);
        Assert.Equal("250/1000", info.hpText.text);
        Assert.Equal(0.25f, info.hpbar.fillAmount);
        boss.TakeDamage(250, Vector2.zero);
        Assert.Equal("1000/1000", info.hpText.text);
        Assert.False(info.hpbarCountRoot.activeSelf);
        boss.TakeDamage(1000, Vector2.zero);
        Assert.False(info.gameObject.activeSelf);
    }

    [Fact]
    public void SecondBossIsFollowedAlone()
    {
        Start();
        UI_BossInfo info = ui.combatfieldPanel.bossInfo;
        CombatRole first = Boss("First");
        CombatRole second = Boss("Second");
        info.InitBossInfo(first);
        info.InitBossInfo(second);
        // Once the second boss is registered, damage to the first, even 5000, must leave the panel
        // showing and unchanged.
        first.TakeDamage(500, Vector2.zero);
        first.TakeDamage(5000, Vector2.zero);
        Assert.True(info.gameObject.activeSelf);
        Assert.Equal("1000/1000", info.hpText.text);
        second.TakeDamage(100, Vector2.zero);
        Assert.Equal("900/1000", info.hpText.text);
    }

    /// <summary>
    /// Angles are read back as Euler angles from quaternions, so they are compared within ±0.01
    /// rather than exactly.
    /// </summary>
    static void Near(float expected, float actual)
    {
        Assert.InRange(actual, expected - 0.01f, expected + 0.01f);
    }

    /// <summary>
    /// Set by Follower so that a test can change the skeleton's flips, parent and transform after
    /// building it.
    /// </summary>
    SkeletonRenderer skeleton;
    Bone hand;

    BoneFollowerFix Follower(string boneName, bool isDirectChild)
    {
        Start();
        GameObject root = new GameObject("Root");
        skeleton = new GameObject("Skeleton").AddComponent<SkeletonRenderer>();
        skeleton.transform.SetParent(root.transform);
        // The root bone comes first; the missing-bone test expects a follower of an unknown bone
        // to sit on it, at the origin.
        skeleton.skeleton.bones.Add(new Bone("root"));
        // The hand sits at world point (2, 3) with rotation 30 and scale (2, 0.5), which the tests
        // below expect to find again.
        hand = new Bone("hand") { worldX = 2, worldY = 3, WorldRotationX = 30, WorldScaleX = 2, WorldScaleY = 0.5f };
        skeleton.skeleton.bones.Add(hand);
        BoneFollowerFix follower = new GameObject("Follower").AddComponent<BoneFollowerFix>();
        if (isDirectChild)
        {
            follower.transform.SetParent(skeleton.transform);
        }
        follower.skeletonRenderer = skeleton;
        follower.boneName = boneName;
        follower.zPos = -1;
        return follower;
    }

    [Fact]
    public void DirectChildTakesBoneValuesAsLocalOnes()
    {
        Transform t = Follower("hand", true).transform;
        // A direct child copies the bone values as local ones: position (2, 3) with zPos -1 as z,
        // rotation 30 about z, and scale (2, 0.5, 1).
        Scene.Run(Scene.FRAME);
        Assert.Equal(new Vector3(2, 3, -1).ToString(), t.localPosition.ToString());
        Near(30, t.localRotation.eulerAngles.z);
        Near(0, t.localRotation.eulerAngles.y);
        Assert.Equal(new Vector3(2, 0.5f, 1).ToString(), t.localScale.ToString());

        // flipX alone mirrors the rotation from 30 to 330. With flipY also set and the root's x
        // scale at -1, z is expected back at 30 with a y turn of 180.
        skeleton.skeleton.flipX = true;
        Scene.Run(Scene.FRAME);
        Near(330, t.localRotation.eulerAngles.z);
        skeleton.skeleton.flipY = true;
        skeleton.transform.parent.localScale = new Vector3(-1, 1, 1);
        Scene.Run(Scene.FRAME);
        Near(30, t.localRotation.eulerAngles.z);
        Near(180, t.localRotation.eulerAngles.y);
    }

    [Fact]
    public void OtherFollowerTakesWorldPointWithDepth()
    {
        Transform t = Follower("hand", false).transform;
        // Trace: the bone point (2, 3), turned 90 degrees about z, becomes (-3, 2); adding the
        // skeleton's offset of 10 on x gives (7, 2). The rotation adds up as 90 + 30 = 120.
        skeleton.transform.localPosition = new Vector3(10, 0, 0);
        skeleton.transform.localRotation = Quaternion.Euler(0, 0, 90);
        Scene.Run(Scene.FRAME);
        Near(7, t.position.x);
        Near(2, t.position.y);
        Near(2, t.position.z);
        Near(120, t.rotation.eulerAngles.z);
    }

    [Fact]
    public void SkeletonAtSceneRootIsFollowed()
    {
        Transform child = Follower("hand", true).transform;
        BoneFollowerFix other = new GameObject("Other").AddComponent<BoneFollowerFix>();
        other.skeletonRenderer = skeleton;
        other.boneName = "hand";
        // With the skeleton at the scene root, both the child follower and the separate follower
        // must still pick up the bone's 30 degree rotation.
        skeleton.transform.SetParent(null);
        Scene.Run(Scene.FRAME);
        Near(30, child.localRotation.eulerAngles.z);
        Near(30, other.transform.rotation.eulerAngles.z);
    }

    [Fact]
    public void MissingBoneFallsBackToRootAndFlagsOffKeepRotationAndScale()
    {
        // "tail" is not among the skeleton's bones.
        BoneFollowerFix follower = Follower("tail", true);
        follower.isFollowRotation = false;
        follower.isFollowScale = false;
        Scene.Run(Scene.FRAME);
        Transform t = follower.transform;
        // The position still follows the root bone plus the zPos depth, while rotation and scale
        // stay at their defaults because both follow flags are off.
        Assert.Equal(new Vector3(0, 0, -1).ToString(), t.localPosition.ToString());
        Near(0, t.localRotation.eulerAngles.z);
        Assert.Equal(Vector3.one.ToString(), t.localScale.ToString());
    }
}
