/*
 * Holds an editable list of gun firing sequences for one wave, stored as an Odin
 * SerializedScriptableObject asset created from the Waves menu. Each WaveN method appears as an
 * inspector button grouped by difficulty. It builds a fixed pattern into a local list from
 * _gunCount and then replaces GunActionList wholesale, so pressing a button discards any hand
 * edits to the list. An entry pairs a gun index with a pooled projectile type, a start delay, a
 * spacing between shots and a repeat count. With the count of 16, every generated GunID falls in
 * 0..15, wrapping through modulo where a loop index reaches 16.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable, DisallowMultipleComponent, CreateAssetMenu(fileName = "WaveDefinition", menuName = "Waves/Wave Definition", order = 1)]
public class WaveScriptableObject : SerializedScriptableObject
{
    /// <summary>
    /// Every builder derives its gun indices, loop bounds and group sizes from this count; all
    /// worked numbers below assume 16.
    /// </summary>
    private int _gunCount = 16;
    /// <summary>
    /// One scheduled firing pattern for a single gun; Repeats is a float even though every builder
    /// assigns whole numbers.
    /// </summary>
    [Serializable]
    public class GunActionSequence
    {
        public int GunID;
        public PoolController.PoolType ProjectileType;
        public float DelayBeforeStart;
        public float DelayBetweenShots;
        public float Repeats;
    }
    [SerializeField]
    public List<GunActionSequence> GunActionList = new List<GunActionSequence>();

    /// <summary>
    /// Builds 34 entries: an ascending BasicBullet sweep over guns 0..15 starting at 2.0 and
    /// stepping 0.4 to 8.0, two lasers, then a reverse BasicBullet sweep.
    /// </summary>
    [FoldoutGroup("Hard"), Button("Hard: All Around Laser All Around", ButtonSizes.Small)]
    public void Wave1()
    {
        List<GunActionSequence> waveOne = new List<GunActionSequence>();

        for (int i = 0; i < _gunCount; i++)
        {
            GunActionSequence gas1_1 = new GunActionSequence();

            gas1_1.GunID = i;
            gas1_1.ProjectileType = PoolController.PoolType.BasicBullet;
            gas1_1.DelayBeforeStart = 2f + .4f * i;
            gas1_1.DelayBetweenShots = .3f;
            gas1_1.Repeats = 6;
            waveOne.Add(gas1_1);
        }
        // The bound is _gunCount / 2 = 8 with a step of 4, so only guns 0 and 4 fire lasers, at
        // 10.0 and 11.6.
        for (int i = 0; i < _gunCount / 2; i += 4)
        {
            GunActionSequence gas1_1 = new GunActionSequence();

            gas1_1.GunID = i;
            gas1_1.ProjectileType = PoolController.PoolType.Laser;
            gas1_1.DelayBeforeStart = 10f + .4f * i;
            gas1_1.DelayBetweenShots = 1f;
            gas1_1.Repeats = 4;
            waveOne.Add(gas1_1);
        }
        for (int i = 0; i < _gunCount; i++)
        {
            GunActionSequence gas1_1 = new GunActionSequence();

            // Reverse order: gun 15 starts at 19.2 and gun 0 at 25.2, with a tighter 0.2 spacing
            // and 9 repeats.
            gas1_1.GunID = _gunCount - 1 - i;
            gas1_1.ProjectileType = PoolController.PoolType.BasicBullet;
            gas1_1.DelayBeforeStart = 19.2f + .4f * i;
            gas1_1.DelayBetweenShots = .2f;
            gas1_1.Repeats = 9;
            waveOne.Add(gas1_1);
        }
        // Building in a local list first and then calling Clear and AddRange means the asset keeps
        // no entries from a previous pattern; every builder ends this way.
        GunActionList.Clear();
        GunActionList.AddRange(waveOne);
    }

    /// <summary>
    /// 16 laser entries: even guns 0..14 start at 2.0 to 4.8 with 2 repeats, then odd guns 1..15 at
    /// 6.7 to 9.5 with 1 repeat, since the delay uses the odd index itself.
    /// </summary>
    [FoldoutGroup("Medium"), Button("Medium: 4 Lasers Crossed", ButtonSizes.Small)]
    public void Wave2()
    {
        List<GunActionSequence> waveTwo = new List<GunActionSequence>();

        for (int i = 0; i < _gunCount; i += 2)
        {
            GunActionSequence gas1_2 = new GunActionSequence();

            gas1_2.GunID = i;
            gas1_2.ProjectileType = PoolController.PoolType.Laser;
            gas1_2.DelayBeforeStart = 2f + .2f * i;
            gas1_2.DelayBetweenShots = 1f;
            gas1_2.Repeats = 2;
            waveTwo.Add(gas1_2);
        }
        for (int i = 1; i < _gunCount; i += 2)
        {
            GunActionSequence gas1_2 = new GunActionSequence();

            gas1_2.GunID = i;
            gas1_2.ProjectileType = PoolController.PoolType.Laser;
            gas1_2.DelayBeforeStart = 6.5f + .2f * i;
            gas1_2.DelayBetweenShots = 1f;
            gas1_2.Repeats = 1;
            waveTwo.Add(gas1_2);
        }
        GunActionList.Clear();
        GunActionList.AddRange(waveTwo);
    }

    [FoldoutGroup("Easy"), Button("Easy: Quarters Spawners", ButtonSizes.Small)]
    public void Wave3()
    {
        List<GunActionSequence> waveThree = new List<GunActionSequence>();

        int quarterGunCount = _gunCount / 4;
        // quarterGunCount is 4 and every loop bound is inclusive. Each of the four groups
        // therefore has 5 guns, and the boundary guns 4, 8 and 12 fire in two groups, giving 20
        // entries. Groups start at 2.0, 3.5, 5.0 and 6.5, alternating StrongerBullet and
        // BasicBullet.
        for (int i = 0; i <= quarterGunCount; i++)
        {
            GunActionSequence gas1_3 = new GunActionSequence();

            gas1_3.GunID = i;
            gas1_3.ProjectileType = PoolController.PoolType.StrongerBullet;
            gas1_3.DelayBeforeStart = 2f;
            gas1_3.DelayBetweenShots = 0.4f;
            gas1_3.Repeats = 2;
            waveThree.Add(gas1_3);
        }
        for (int i = quarterGunCount; i <= quarterGunCount * 2; i++)
        {
            GunActionSequence gas1_3 = new GunActionSequence();

            gas1_3.GunID = i;
            gas1_3.ProjectileType = PoolController.PoolType.BasicBullet;
            gas1_3.DelayBeforeStart = 3.5f;
            gas1_3.DelayBetweenShots = 0.4f;
            gas1_3.Repeats = 2;
            waveThree.Add(gas1_3);
        }
        for (int i = quarterGunCount * 2; i <= quarterGunCount * 3; i++)
        {
            GunActionSequence gas1_3 = new GunActionSequence();

            gas1_3.GunID = i;
            gas1_3.ProjectileType = PoolController.PoolType.StrongerBullet;
            gas1_3.DelayBeforeStart = 5f;
            gas1_3.DelayBetweenShots = 0.4f;
            gas1_3.Repeats = 2;
            waveThree.Add(gas1_3);
        }
        for (int i = quarterGunCount * 3; i <= _gunCount; i++)
        {
            GunActionSequence gas1_3 = new GunActionSequence();

            // The last loop reaches i = 16, which the modulo wraps to gun 0, so gun 0 fires in
            // both the first and last group.
            gas1_3.GunID = i % _gunCount;
            gas1_3.ProjectileType = PoolController.PoolType.BasicBullet;
            gas1_3.DelayBeforeStart = 6.5f;
            gas1_3.DelayBetweenShots = 0.4f;
            gas1_3.Repeats = 2;
            waveThree.Add(gas1_3);
        }
        GunActionList.Clear();
        GunActionList.AddRange(waveThree);
    }

    [FoldoutGroup("Easy"), Button("Easy: Lasers All Around", ButtonSizes.Small)]
    public void Wave4()
    {
        List<GunActionSequence> waveFour = new List<GunActionSequence>();

        // _gunCount / 2 - 2 is 6, so BasicBullet covers guns 0..5 from 2.0 to 4.0, each with 7
        // repeats.
        for (int i = 0; i < _gunCount / 2 - 2; i++)
        {
            GunActionSequence gas1_4 = new GunActionSequence();

            gas1_4.GunID = i;
            gas1_4.ProjectileType = PoolController.PoolType.BasicBullet;
            gas1_4.DelayBeforeStart = 2f + .4f * i;
            gas1_4.DelayBetweenShots = 0.3f;
            gas1_4.Repeats = 7f;
            waveFour.Add(gas1_4);
        }
        for (int i = 0; i < _gunCount; i++)
        {
            GunActionSequence gas1_4 = new GunActionSequence();

            // Lasers then run through all 16 guns in reverse: gun 15 at 8.0 down to gun 0 at 17.0,
            // in 0.6 steps; 22 entries in all.
            gas1_4.GunID = _gunCount - 1 - i;
            gas1_4.ProjectileType = PoolController.PoolType.Laser;
            gas1_4.DelayBeforeStart = 8f + .6f * i;
            gas1_4.DelayBetweenShots = 1f;
            gas1_4.Repeats = 2f;
            waveFour.Add(gas1_4);
        }
        GunActionList.Clear();
        GunActionList.AddRange(waveFour);
    }

    [FoldoutGroup("Easy"), Button("Easy: Opposite Shooting", ButtonSizes.Small)]
    public void Wave5()
    {
        List<GunActionSequence> waveFive = new List<GunActionSequence>();

        // _gunCount / 3 is 5 under integer division, so guns 0..4 fire from 2.0 to 3.6. The next
        // loop adds _gunCount / 2 = 8 and fires guns 8..12 at the same delays, pairing each gun
        // with the one 8 indices away.
        for (int i = 0; i < _gunCount / 3; i++)
        {
            GunActionSequence gas1_5 = new GunActionSequence();

            gas1_5.GunID = i;
            gas1_5.ProjectileType = PoolController.PoolType.BasicBullet;
            gas1_5.DelayBeforeStart = 2f + .4f * i;
            gas1_5.DelayBetweenShots = 0.3f;
            gas1_5.Repeats = 2f;
            waveFive.Add(gas1_5);
        }
        for (int i = 0; i < _gunCount / 3; i++)
        {
            GunActionSequence gas1_5 = new GunActionSequence();

            gas1_5.GunID = (i + _gunCount / 2) % _gunCount;
            gas1_5.ProjectileType = PoolController.PoolType.BasicBullet;
            gas1_5.DelayBeforeStart = 2f + .4f * i;
            gas1_5.DelayBetweenShots = 0.3f;
            gas1_5.Repeats = 2f;
            waveFive.Add(gas1_5);
        }
        // The second phase starts at (16 / 3) * 2 = 10 and puts i itself in the delay, so guns
        // 10..15 start at 11.0 to 13.0 rather than at 7.0. Their partners (i + 8) % 16 are guns
        // 2..7, giving 22 entries overall.
        for (int i = (_gunCount / 3) * 2; i < _gunCount; i++)
        {
            GunActionSequence gas1_5 = new GunActionSequence();

            gas1_5.GunID = i;
            gas1_5.ProjectileType = PoolController.PoolType.BasicBullet;
            gas1_5.DelayBeforeStart = 7f + .4f * i;
            gas1_5.DelayBetweenShots = 0.3f;
            gas1_5.Repeats = 2f;
            waveFive.Add(gas1_5);
        }
        for (int i = (_gunCount / 3) * 2; i < _gunCount; i++)
        {
            GunActionSequence gas1_5 = new GunActionSequence();

            gas1_5.GunID = (i + _gunCount / 2) % _gunCount;
            gas1_5.ProjectileType = PoolController.PoolType.BasicBullet;
            gas1_5.DelayBeforeStart = 7f + .4f * i;
            gas1_5.DelayBetweenShots = 0.3f;
            gas1_5.Repeats = 2f;
            waveFive.Add(gas1_5);
        }
        GunActionList.Clear();
        GunActionList.AddRange(waveFive);
    }

    [FoldoutGroup("Easy"), Button("Easy: All Around Shooting", ButtonSizes.Small)]
    public void Wave6()
    {
        List<GunActionSequence> waveSix = new List<GunActionSequence>();

        // Ascending BasicBullet pass over guns 0..15 from 2.0 to 14.0 in 0.8 steps, 1.0 apart and
        // 3 repeats.
        for (int i = 0; i < _gunCount; i++)
        {
            GunActionSequence gas1_6 = new GunActionSequence();

            gas1_6.GunID = i;
            gas1_6.ProjectileType = PoolController.PoolType.BasicBullet;
            gas1_6.DelayBeforeStart = 2f + .8f * i;
            gas1_6.DelayBetweenShots = 1f;
            gas1_6.Repeats = 3f;
            waveSix.Add(gas1_6);
        }
        for (int i = 0; i < _gunCount; i++)
        {
            GunActionSequence gas1_6 = new GunActionSequence();

            // i stays below 16, so the modulo leaves it unchanged. This StrongerBullet pass runs
            // 14.0 to 26.0, its first gun starting at the same delay as gun 15 of the first pass.
            gas1_6.GunID = i % _gunCount;
            gas1_6.ProjectileType = PoolController.PoolType.StrongerBullet;
            gas1_6.DelayBeforeStart = 14f + .8f * i;
            gas1_6.DelayBetweenShots = 0.5f;
            gas1_6.Repeats = 3f;
            waveSix.Add(gas1_6);
        }
        GunActionList.Clear();
        GunActionList.AddRange(waveSix);
    }

    [FoldoutGroup("Hard"), Button("Hard: Fourway And Lasers", ButtonSizes.Small)]
    public void Wave7()
    {
        List<GunActionSequence> waveSeven = new List<GunActionSequence>();

        // Lasers on every fourth gun (0, 4, 8, 12) at 2.0; the last loop repeats them at 8.3.
        for (int i = 0; i < _gunCount; i += 4)
        {
            GunActionSequence gas1_7 = new GunActionSequence();

            gas1_7.GunID = i;
            gas1_7.ProjectileType = PoolController.PoolType.Laser;
            gas1_7.DelayBeforeStart = 2f;
            gas1_7.DelayBetweenShots = 1f;
            gas1_7.Repeats = 2f;
            waveSeven.Add(gas1_7);
        }
        // Each bullet loop covers a quarter minus its last gun: inclusive bounds of 16 / 4 - 2 = 2
        // give guns 0..2, then 4..6, 8..10 and 12..14. Guns 3, 7, 11 and 15 therefore never fire
        // bullets. All 12 bullet entries start together at 5.0, alternating StrongerBullet and
        // BasicBullet per quarter, for 20 entries with the lasers.
        for (int i = 0; i <= _gunCount / 4 - 2; i++)
        {
            GunActionSequence gas1_7 = new GunActionSequence();

            gas1_7.GunID = i;
            gas1_7.ProjectileType = PoolController.PoolType.StrongerBullet;
            gas1_7.DelayBeforeStart = 5f;
            gas1_7.DelayBetweenShots = 0.4f;
            gas1_7.Repeats = 3f;
            waveSeven.Add(gas1_7);
        }
        for (int i = _gunCount / 4; i <= (_gunCount / 4) * 2 - 2; i++)
        {
            GunActionSequence gas1_7 = new GunActionSequence();

            gas1_7.GunID = i;
            gas1_7.ProjectileType = PoolController.PoolType.BasicBullet;
            gas1_7.DelayBeforeStart = 5f;
            gas1_7.DelayBetweenShots = 0.4f;
            gas1_7.Repeats = 3f;
            waveSeven.Add(gas1_7);
        }
        for (int i = (_gunCount / 4) * 2; i <= (_gunCount / 4) * 3 - 2; i++)
        {
            GunActionSequence gas1_7 = new GunActionSequence();

            gas1_7.GunID = i;
            gas1_7.ProjectileType = PoolController.PoolType.StrongerBullet;
            gas1_7.DelayBeforeStart = 5f;
            gas1_7.DelayBetweenShots = 0.4f;
            gas1_7.Repeats = 3f;
            waveSeven.Add(gas1_7);
        }
        for (int i = (_gunCount / 4) * 3; i <= _gunCount - 2; i++)
        {
            GunActionSequence gas1_7 = new GunActionSequence();

            gas1_7.GunID = i % _gunCount;
            gas1_7.ProjectileType = PoolController.PoolType.BasicBullet;
            gas1_7.DelayBeforeStart = 5f;
            gas1_7.DelayBetweenShots = 0.4f;
            gas1_7.Repeats = 3f;
            waveSeven.Add(gas1_7);
        }
        for (int i = 0; i < _gunCount; i += 4)
        {
            GunActionSequence gas1_7 = new GunActionSequence();

            gas1_7.GunID = i;
            gas1_7.ProjectileType = PoolController.PoolType.Laser;
            gas1_7.DelayBeforeStart = 8.3f;
            gas1_7.DelayBetweenShots = 1f;
            gas1_7.Repeats = 2f;
            waveSeven.Add(gas1_7);
        }
        GunActionList.Clear();
        GunActionList.AddRange(waveSeven);
    }

    [FoldoutGroup("Easy"), Button("Easy: Circular patterns", ButtonSizes.Small)]
    public void Wave8()
    {
        // Ascending BasicBullet sweep over guns 0..15 from 2.0 to 9.5, then a descending
        // StrongerBullet sweep from gun 15 at 13.0 to gun 0 at 20.5; 32 entries in all.
        List<GunActionSequence> waveEight = new List<GunActionSequence>();

        for (int i = 0; i < _gunCount; i++)
        {
            GunActionSequence gas1_8 = new GunActionSequence();

            gas1_8.GunID = i;
            gas1_8.ProjectileType = PoolController.PoolType.BasicBullet;
            gas1_8.DelayBeforeStart = 2f + .5f * i;
            gas1_8.DelayBetweenShots = .5f;
            gas1_8.Repeats = 4f;
            waveEight.Add(gas1_8);
        }
        for (int i = 0; i < _gunCount; i++)
        {
            GunActionSequence gas1_8 = new GunActionSequence();

            gas1_8.GunID = _gunCount - 1 - i;
            gas1_8.ProjectileType = PoolController.PoolType.StrongerBullet;
            gas1_8.DelayBeforeStart = 13f + .5f * i;
            gas1_8.DelayBetweenShots = 0.5f;
            gas1_8.Repeats = 2f;
            waveEight.Add(gas1_8);
        }
        GunActionList.Clear();
        GunActionList.AddRange(waveEight);
    }

    [FoldoutGroup("Easy"), Button("Easy: Circular laser patterns", ButtonSizes.Small)]
    public void Wave9()
    {
        List<GunActionSequence> waveNine = new List<GunActionSequence>();

        // A step of 3 visits i = 0, 3, 6, 9, 12, 15, and 15 - i maps that set onto itself. Lasers
        // fire on 15, 12, 9, 6, 3, 0 at 2.0 to 5.75 in 0.75 steps.
        for (int i = 0; i < _gunCount; i += 3)
        {
            GunActionSequence gas1_9 = new GunActionSequence();

            gas1_9.GunID = _gunCount - 1 - i;
            gas1_9.ProjectileType = PoolController.PoolType.Laser;
            gas1_9.DelayBeforeStart = 2f + .25f * i;
            gas1_9.DelayBetweenShots = 1f;
            gas1_9.Repeats = 2f;
            waveNine.Add(gas1_9);
        }
        // The same six guns in ascending order fire StrongerBullet from 11.0 to 18.5, giving 12
        // entries.
        for (int i = 0; i < _gunCount; i += 3)
        {
            GunActionSequence gas1_9 = new GunActionSequence();

            gas1_9.GunID = i;
            gas1_9.ProjectileType = PoolController.PoolType.StrongerBullet;
            gas1_9.DelayBeforeStart = 11f + .5f * i;
            gas1_9.DelayBetweenShots = 0.5f;
            gas1_9.Repeats = 4f;
            waveNine.Add(gas1_9);
        }
        GunActionList.Clear();
        GunActionList.AddRange(waveNine);
    }

    [FoldoutGroup("Medium"), Button("Medium: Spiral", ButtonSizes.Small)]
    public void Wave10()
    {
        List<GunActionSequence> waveTen = new List<GunActionSequence>();

        // Same six guns as Wave9 in descending order, firing StrongerBullet from 2.0 to 5.75 with
        // a 2.0 spacing between shots.
        for (int i = 0; i < _gunCount; i += 3)
        {
            GunActionSequence gas1_10 = new GunActionSequence();

            gas1_10.GunID = _gunCount - 1 - i;
            gas1_10.ProjectileType = PoolController.PoolType.StrongerBullet;
            gas1_10.DelayBeforeStart = 2f + .25f * i;
            gas1_10.DelayBetweenShots = 2f;
            gas1_10.Repeats = 2f;
            waveTen.Add(gas1_10);
        }
        // Then all 16 guns fire BasicBullet from 11.0 to 16.25 in 0.35 steps, for 22 entries in
        // total.
        for (int i = 0; i < _gunCount; i++)
        {
            GunActionSequence gas1_10 = new GunActionSequence();

            gas1_10.GunID = i;
            gas1_10.ProjectileType = PoolController.PoolType.BasicBullet;
            gas1_10.DelayBeforeStart = 11f + .35f * i;
            gas1_10.DelayBetweenShots = 0.5f;
            gas1_10.Repeats = 2f;
            waveTen.Add(gas1_10);
        }
        GunActionList.Clear();
        GunActionList.AddRange(waveTen);
    }
}
