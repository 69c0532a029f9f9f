/*
 * Holds tag strings to compare against object tags. Each value matches its field name except
 * EnemytItem, whose value is "EnemyItem"; the fields are static and writable.
 */
namespace Assets.Scripts.Common
{
    public static class ItemTags
    {
        public static string GoldPointItem = "GoldPointItem";
        public static string SilverPointItem = "SilverPointItem";
        public static string EnemytItem = "EnemyItem";
        public static string LiveItem = "LiveItem";
        public static string FinishItem = "FinishItem";
        public static string Player = "Player";
        public static string Finish = "Finish";
        public static string GUI = "GUI";
    }
}
