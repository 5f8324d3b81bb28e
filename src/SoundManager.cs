using UnityEngine;

public class SoundManager : MonoBehaviour{
	public AudioClip TurboClip;
	public AudioClip PointClip;
	public AudioClip SlowClip;
	public AudioClip BoostClip;
	public AudioClip HitClip;
	public AudioClip ElectricClip;
	public AudioClip SuccesClip;
	public AudioClip ButtonClip;
	public AudioClip CheckPointClip;

	void TurboSound(){ audio.PlayOneShot(TurboClip); }
	void PointSound(){ audio.PlayOneShot(PointClip); }
	void SlowSound(){ audio.PlayOneShot(SlowClip); }
	void BoostSound(){ audio.PlayOneShot(BoostClip); }
	void HitSound(){ audio.PlayOneShot(HitClip); }
	void ElectricSound(){ audio.PlayOneShot(ElectricClip); }
	void SuccesSound(){ audio.PlayOneShot(SuccesClip); }
	void ButtonSound(){ audio.PlayOneShot(ButtonClip); }
	void CheckPointSound(){ audio.PlayOneShot(CheckPointClip); }
}
