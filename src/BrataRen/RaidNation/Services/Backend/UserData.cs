/*
 * Holds one user's profile as plain fields that Json.NET reads from and writes to snake_case JSON
 * keys such as "user_name" and "user_trophy".
 */
using Newtonsoft.Json;

namespace BrataRen.RaidNation.Services.Backend
{
	public class UserData
	{
		[JsonProperty( "user_name" )]
		public string userName;
		[JsonProperty( "user_id" )]
		public string userId;
		[JsonProperty( "user_avatar" )]
		public string userAvatar;
		[JsonProperty( "user_trophy" )]
		public int userTrophy;
		[JsonProperty( "user_army" )]
		public string userArmy;
		[JsonProperty( "user_level" )]
		public int userLevel;
		[JsonProperty( "user_xp" )]
		public int userXP;
	}
}
