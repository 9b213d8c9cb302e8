/*
 * Runs the settings scene with back, music and sound controls. InitGui wires the buttons to toggle
 * handlers and the two sliders to live volume updates. Both the toggles and the sliders write the
 * profile's volume and the matching MySounds channel. The toggles also push their new value back
 * onto the slider, so the two controls stay in step. Start shrinks an oversized sound panel before
 * the base setup runs.
 */
using UnityEngine;

public class Settings : MScene {
 public 	GameObject 	SoundPanel		= null;
 public MSlider mslider = null, sslider = null;

 public Settings() {
 }

 protected override void Start() {
  // A panel wider than 70% of the world view is scaled evenly on both axes to exactly 70%. For
  // example, a 1000-wide panel in an 800-wide view gets 560 / 1000 = 0.56.
  if(SoundPanel.GetComponent<MUIComponent>().width>MApplication.instance.worldViewArea.width*.7f){
   var scale = MApplication.instance.worldViewArea.width*.7f /SoundPanel.GetComponent<MUIComponent>().width;
   SoundPanel.GetComponent<MUIComponent>().scaleY = SoundPanel.GetComponent<MUIComponent>().scaleX = scale;

  }
  base.Start();
 }

 override protected void InitGui() {
  base.InitGui();

  getButton("BackBtn").onClick = (btn) => BackClick();
  getButton("MusicBtn").onClick = (btn) => MusicClick();
  getButton("SoundBtn").onClick = (btn) => SoundClick();
  mslider.onUpdate = a=>{ var v = mslider.value; MApplication.instance.profile.musicVolume = v; MySounds.tracks.volume = v; };
  sslider.onUpdate = a=>{ var v = sslider.value; MApplication.instance.profile.soundVolume = v; MySounds.effects.volume = v;};
 }

 public void MusicClick(){
  // Acts as a mute toggle: any nonzero volume, such as 0.4, becomes 0, and exactly 0 becomes full
  // volume 1.
  var vol = MySounds.tracks.volume == 0 ? 1 :  0;
  MySounds.tracks.volume = vol;
  MApplication.instance.profile.musicVolume = vol;
  MMusic.volume = vol;
  // Moves the slider to the new value so it matches the toggled volume.
  GameObject.Find("MusicSlider").GetComponent<MSlider>().value = MySounds.tracks.volume;
 }
 public void SoundClick(){
  var vol = MySounds.effects.volume == 0 ? 1 :  0;
  MySounds.effects.volume = vol;
  MApplication.instance.profile.soundVolume = vol;
  MSound.volume = vol;
  GameObject.Find("SoundSlider").GetComponent<MSlider>().value = MySounds.effects.volume;
 }
 public void BackClick(){
  Application.LoadLevel("Menu");
 }
 protected override void OnBackClick() {
  base.OnBackClick();
  Application.LoadLevel("Menu");
 }
}
