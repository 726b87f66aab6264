/*
 * Turns pickups into skills. On entering a collider, each matching tag constant calls ReleaseSkill
 * with the corresponding skill id from GameAssetPool. Magnet, shield and wing pickups also set
 * their session flag before releasing. The checks are separate ifs, so every tag is tested against
 * the collider; HERO is declared but not checked here.
 */
using UnityEngine;

public class PaperAirplaneTrigger : MonoBehaviour {

	
	/// <summary>
	/// Tag names compared through CompareTag; each must exist in the project's tag list to match.
	/// </summary>
	public static string HERO = "HERO";
	public static string PAPERAIRPLANE = "PAPERAIRPLANE";
	public static string MAGNET = "MAGNET";
	public static string INVINCIBLE = "INVINCIBLE";
	public static string SHIELD = "SHIELD";
	public static string CLOCKWORK = "CLOCKWORK";
	public static string CAKE = "CAKE";
	public static string WING = "WING";
	public static string WONIU = "WONIU";

	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag (PAPERAIRPLANE)) {
			PlayerSession.getInstance ().heroController.ReleaseSkill (GameAssetPool.PaperAirplaneSkillId);
		}
		if (other.CompareTag (MAGNET)) {
			PlayerSession.getInstance ().IsGetMagent = true;
			PlayerSession.getInstance ().heroController.ReleaseSkill (GameAssetPool.MangetSkillId);
		}

		if (other.CompareTag (INVINCIBLE)) {
			PlayerSession.getInstance ().heroController.ReleaseSkill (GameAssetPool.InvincibleSkillId);
		}

		if (other.CompareTag (SHIELD)) {
			PlayerSession.getInstance ().IsGetShield = true;
			PlayerSession.getInstance ().heroController.ReleaseSkill (GameAssetPool.ShieldSkillId);
		}

		if (other.CompareTag (CLOCKWORK)) {
			PlayerSession.getInstance ().heroController.ReleaseSkill (GameAssetPool.ColckWorkSkillId);
		}

		if (other.CompareTag (CAKE)) {
			PlayerSession.getInstance ().heroController.ReleaseSkill (GameAssetPool.CakeSkillId);
		}

		if (other.CompareTag (WING)) {
			PlayerSession.getInstance ().IsGetWing = true;
			PlayerSession.getInstance ().heroController.ReleaseSkill (GameAssetPool.WingSkillId);
		}

		if (other.CompareTag (WONIU)) {
			PlayerSession.getInstance ().heroController.ReleaseSkill (GameAssetPool.WoNiuSkillId);
		}
	}
}
