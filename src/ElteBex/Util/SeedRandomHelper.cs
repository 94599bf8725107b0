/*
 * Uses the same generator arithmetic as BattleRandomHelper but without reset or replay. Each
 * GetNextInt returns 0 to 32767 and bumps randomCount.
 */
namespace ElteBex.Util
{
    public class SeedRandomHelper : Singleton<SeedRandomHelper>
    {
        public int holdrand;
        public int randomCount;
        public void GenerateNewRandomGenerator(uint seed)
        {
            holdrand = (int)seed;
        }

        public int GetNextInt()
        {
            holdrand = holdrand * 214013 + 2531011;
            randomCount++;
            return (holdrand >> 16) & 0x7FFF;
        }
    }
}
