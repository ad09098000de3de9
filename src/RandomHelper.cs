/// <summary>
/// Returns a value in [0, maximum). Four bytes from RNGCryptoServiceProvider become the seed of a
/// new System.Random, which then draws one number.
/// </summary>
internal sealed class RandomHelper {
    /// <summary>
    /// 指定した最大値未満までの乱数を取得する。
    /// 
    /// RNGCryptoServiceProviderを使用する
    /// </summary>
    /// <param name="maximum">最大値+1</param>
    internal static int NextRandom(int maximum) {
        // 乱数を生成する ----------
        // 乱数生成器を作成する
        byte[] bytes = new byte[4];
        System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider();
        // 生成器に値を求めさせる --- (※1)
        rng.GetBytes(bytes);
        rng.Dispose();
        // 値を数値に変換する ------------ (※2)
        int seed = System.BitConverter.ToInt32(bytes, 0);

        // 指定された値未満の値を返す
        System.Random random = new System.Random(seed);
        // Random.Next(0, maximum) throws ArgumentOutOfRangeException for a negative maximum and
        // returns 0 when maximum is 0.
        return random.Next(0, maximum);
    }
}
