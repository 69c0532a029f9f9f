namespace ChartboostSDK
{
	/// Defines the most common types of Level Types <see cref="ChartboostSDK.CBLevelType"/>.
	public enum CBLevelType
	{
		/// <summary>
		/// Values start at 1, so this enum's default value 0 matches no member.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,	/**< Signifies the highest level of the user.*/
		CURRENT_AREA = 2,			/**< Used when there is no "levels", but something else like area.*/
		CHARACTER_LEVEL = 3,		/**< The level of the character not the player. Usually applies to RPG.*/
		OTHER_SEQUENTIAL = 4,		/**< Can't classify the level type but it is sequential in nature.*/
		OTHER_NONSEQUENTIAL = 5,	/**< Can't classify the level type and it is not sequential.*/
	}
}
