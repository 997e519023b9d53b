/*
 * Drives the weapon picture, the blood flash and the score popup. ShowBlood and ShowScoreIndicator
 * turn their item on and set its timer to m_ShowTime. Update counts both timers down and keeps
 * each item visible only while its timer is positive, so a repeated call restarts the full show
 * time.
 */
using UnityEngine;

public class SCR_HUD : MonoBehaviour
{
	public GUITexture m_Silhouette;
	public GUIText m_WeaponName;
	public GUITexture m_Blood;
	public GUIText m_ScoreIndicator;
	public GUIText m_ScoreAmount;
	public float m_ShowTime = 0.5f;
	
	private float m_BloodTimer;
	private float m_ScoreTimer;
	
	void Start()
	{
		m_Blood.enabled = false;
		m_ScoreIndicator.enabled = false;
	}
	
	void Update()
	{
		m_BloodTimer -= Time.deltaTime;
		m_ScoreTimer -= Time.deltaTime;
		m_Blood.enabled = m_BloodTimer > 0;
		m_ScoreIndicator.enabled = m_ScoreTimer > 0;
	}
	
	// Shows the current weapon's picture and name
	public void SetSilhouette(Texture silhouette, string weaponName)
	{
		m_Silhouette.texture = silhouette;
		m_WeaponName.text = weaponName;
	}
	
	public void ShowBlood()
	{
		m_Blood.enabled = true;
		m_BloodTimer = m_ShowTime;
	}
	
	// Shows the points just won
	public void ShowScoreIndicator(int score)
	{
		m_ScoreIndicator.text = "+" + score.ToString();
		m_ScoreIndicator.enabled = true;
		m_ScoreTimer = m_ShowTime;
	}
}
