/*
 * Seeded linear congruential generator whose draws can be rewound and replayed. It keeps the seed
 * and counts draws. UpdateRandomCount rebuilds the sequence from the seed up to a given draw
 * count.
 */
using System;
using UnityEngine;

namespace ElteBex.Util
{
    public class BattleRandomHelper : Singleton<BattleRandomHelper>
    {
        public int holdrand;
        public int count;
        public int randomCount;
        public uint orignalSeed;
        public void GenerateBattleRandomGenerator(uint seed)
        {
            holdrand = (int)seed;
            orignalSeed = seed;
        }

        public int GetNextInt()
        {
            // Int overflow wraps, and bits 16 to 30 give a value from 0 to 32767, so the same seed
            // always yields the same sequence.
            holdrand = holdrand * 214013 + 2531011;
            randomCount++;
            count++;
            return (holdrand >> 16) & 0x7FFF;
        }

        public int GetNextInt(int min, int max)
        {
            // Draws from UnityEngine.Random, so it neither advances holdrand nor changes count or
            // randomCount.
            return UnityEngine.Random.Range(min, max);
        }

        public void ResetRandomSeed()
        {
            holdrand = (int)orignalSeed;
            randomCount = 0;
        }
        public void ResetRandomCount()
        {
            count = 0;
        }
        public void UpdateRandomCount(int nowCount)
        {
            // This only rewinds. For example, after 5 draws a call with nowCount 3 reseeds and
            // draws 3 times, leaving randomCount 3 and count 0, while a nowCount of 5 or more
            // changes nothing.
            if (nowCount < randomCount)
            {
                ResetRandomSeed();
                for (int i = 0; i < nowCount; i++)
                {
                    GetNextInt();
                }
                ResetRandomCount();
            }
        }
    }
}
