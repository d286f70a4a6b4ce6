/*
 * Plays game audio by category, with each category given its own pool of AudioSources on one child
 * GameObject. Sounds are addressed by a single integer that packs the category and the sound
 * within it, which the public methods unpack before handing off to that category's AudioPlayer. In
 * a dialog category, spoken lines are serialised: while a source is still playing, a new line is
 * either forced in, queued with a time limit, or checked again once the current clip should end.
 * Volumes go through an AudioMixer, using exposed parameters for master and per category. Play
 * coroutines run on Core.Instance rather than on this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using static LantaLin.SpecialData;
using Dalsaza;

namespace Dalsaza.Client.Sound
{
    public class SoundController : MonoBehaviour
    {
        private static bool init = false;

        /// <summary>
        /// Assigned in Awake from FindObjectOfType, so Instance is null until some SoundController
        /// has run Awake.
        /// </summary>
        private static SoundController _refrence;
        public bool checkTimer;
        public static SoundController Instance
        {
            get { return _refrence; }
        }
        public AudioMixer mainMixer;
        public SoundData Data;

        public AudioPlayer[] players;
        [HideInInspector]
        public int length;

        /// <summary>
        /// Scratch fields that every public call overwrites with its decoded category and item, so
        /// they only reflect the most recent call.
        /// </summary>
        public int indexCategory, indexItem;

        /// <summary>
        /// Init must run before any Play call because it builds the players array.
        /// DontDestroyOnLoad keeps the controller and its child source objects across scene loads.
        /// </summary>
        public void Awake()
        {
            checkTimer = false;
            DontDestroyOnLoad(this);
            Init();
            _refrence = FindObjectOfType<SoundController>();
        }

        public void Start()
        {

        }

        /// <summary>
        /// Keyboard shortcuts pass raw values through SetVolumeMaster's scaling, so for example S
        /// (0) writes -80 to the mixer.
        /// </summary>
        public void Update()
        {
            if (Input.GetKeyDown(KeyCode.A))
            {
                SetVolumeMaster(-80);
            }
            else if (Input.GetKeyDown(KeyCode.S))
            {
                SetVolumeMaster(0);
            }
            else if (Input.GetKeyDown(KeyCode.D))
            {
                SetVolumeMaster(20f);
            }
            else if (Input.GetKeyDown(KeyCode.W))
            {

            }
            else if (Input.GetKeyDown(KeyCode.E))
            {

            }
        }

        /// <summary>
        /// Builds one AudioPlayer per entry of Data.categories, in the same order, each with
        /// Data.maxPlay sources. The position in this array is the category number used by every
        /// index and enum lookup.
        /// </summary>
        public void Init()
        {
            length = Data.categories.Length;
            players = new AudioPlayer[length];
            for (int i = 0; i < length; i++)
            {
                players[i] = new AudioPlayer();
                players[i].Init(Data.categories[i], Data.maxPlay, transform);
            }
        }

        /// <summary>
        /// The packed index is category * 1000 + item, e.g. 2015 gives category 2 and item 15, so a
        /// category may hold at most 1000 sounds.
        /// </summary>
        public void Play(int _index)
        {
            indexCategory = _index / 1000;
            indexItem = _index % 1000;
            Core.Instance.StartCoroutine(players[indexCategory].Play(indexItem, false, -1));
        }
        /// <summary>
        /// Returns the length of the clip a source currently holds for that sound, not of the
        /// sound's clips in general.
        /// </summary>
        public float GetLengthClip(int _index)
        {
            indexCategory = _index / 1000;
            indexItem = _index % 1000;
            return players[indexCategory].GetLengthClip(indexItem);
        }
        public void Play(int _index, float _pitch)
        {
            indexCategory = _index / 1000;
            indexItem = _index % 1000;
            Core.Instance.StartCoroutine(players[indexCategory].Play(indexItem, false, _pitch));
        }
        /// <summary>
        /// Goes through the dialog path, which may queue or delay the line if its category is
        /// already playing.
        /// </summary>
        public void PlayDialog(int _index)
        {
            indexCategory = _index / 1000;
            indexItem = _index % 1000;
            Core.Instance.StartCoroutine(players[indexCategory].Play(indexItem, true));
            print("PlayDialog");
        }
        public void PlayDialog(int _index, float _pitch)
        {
            indexCategory = _index / 1000;
            indexItem = _index % 1000;
            Core.Instance.StartCoroutine(players[indexCategory].Play(indexItem, true, _pitch));
        }
        public void Pause(int _index)
        {
            indexCategory = _index / 1000;
            indexItem = _index % 1000;
            players[indexCategory].Pause(indexItem);
        }
        public void UnPause(int _index)
        {
            indexCategory = _index / 1000;
            indexItem = _index % 1000;
            players[indexCategory].UnPause(indexItem);
        }
        public void Stop(int _index)
        {
            print("Stop===" + _index);
            indexCategory = _index / 1000;
            indexItem = _index % 1000;
            players[indexCategory].Stop(indexItem);
            print("indexCategory===" + indexCategory);
        }
        /// <summary>
        /// The enum value is used directly as an array index, so the Category enum order must match
        /// Data.categories.
        /// </summary>
        public void StopAllCategory(LantaLin.SpecialData.Sound.Category _category)
        {
            print("StopAllCategory");
            indexCategory = (int)_category;
            players[indexCategory].StopAll();
        }

        public void PauseAllCategory(LantaLin.SpecialData.Sound.Category _category)
        {
            print("StopAllCategory");
            indexCategory = (int)_category;
            players[indexCategory].PauseAll();
        }

        public void SetMixer(LantaLin.SpecialData.Sound.Category _category, AudioMixerGroup _mixer)
        {
            players[(int)_category].SetMixer(_mixer);
        }

        #region Mixer
        /// <summary>
        /// Maps the input linearly before writing the exposed "Master" parameter: value * 50 - 80,
        /// so 0 gives -80 and 1 gives -30.
        /// </summary>
        public void SetVolumeMaster(float _volume = 0)
        {
            _volume = (_volume * 50) - 80;
            print("Set Volume_" + _volume);
            mainMixer.SetFloat("Master", _volume);
        }

        public void MuteMasterMixer()
        {
            SetVolumeMaster(-80);
        }

        public void UnMuteMasterMixer()
        {
            // 1.6 * 50 - 80 gives 0 dB, the mixer's own level
            SetVolumeMaster(1.6f);
        }

        /// <summary>
        /// Ignores categories past the end of players rather than throwing.
        /// </summary>
        public void SetVolumeCategoryMixer(LantaLin.SpecialData.Sound.Category _category, int _volume = 0)
        {
            if ((int)_category < players.Length)
                players[(int)_category].SetVolume(_volume);
        }

        public void MuteCategoryMixer(LantaLin.SpecialData.Sound.Category _category, int _volume = -80)
        {
            SetVolumeCategoryMixer(_category, _volume);
        }

        public void UnMuteCategoryMixer(LantaLin.SpecialData.Sound.Category _category, int _volume = 0)
        {
            SetVolumeCategoryMixer(_category, _volume);
        }
        #endregion

        #region Category
        /// <summary>
        /// Inspector data for one category: its mixer group and the sounds that its AudioPlayer
        /// indexes by item number.
        /// </summary>
        [System.Serializable]
        public class SoundCategory
        {
            public string name;
            public AudioMixerGroup mixer;
            [HideInInspector]
            public int length;
            [NonReorderable]
            public Sound[] sounds;

            public void Init()
            {
                length = sounds.Length;
                for (int i = 0; i < length; i++)
                {
                    sounds[i].Init();
                }
            }
        }
        #endregion

        #region Sound
        /// <summary>
        /// One playable sound with one or more interchangeable clips, plus the settings copied onto
        /// an AudioSource when it plays.
        /// </summary>
        [System.Serializable]
        public class Sound
        {
            public string name;
            public bool loop;
            [HideInInspector]
            public int length;
            /// <summary>
            /// Each read picks a random clip from the first length clips, so two reads can differ.
            /// Until Init sets length it is 0, and Random.Range(0, 0) returns 0, always the first
            /// clip.
            /// </summary>
            public AudioClip clip
            {
                get { return clips[Random.Range(0, length)]; }
            }
            /// <summary>
            /// force decides whether a dialog line may cut in while the category is busy. waitTime
            /// is either 0 for at once, or how long a queued line stays valid.
            /// </summary>
            public bool force;
            public float waitTime;
            public AudioClip[] clips;
            [Range(0, 1)]
            public float volume = 1;
            [Range(1, 3)]
            public float pitch = 1;

            public void Init()
            {
                length = clips.Length;
            }
        }
        #endregion

        #region AudioPlayer
        /// <summary>
        /// Owns one category's pool of AudioSources and its dialog queues. A source counts as free
        /// when it is not playing, so sources are reused without being assigned to a particular
        /// sound.
        /// </summary>
        [System.Serializable]
        public class AudioPlayer
        {
            public string name;

            public AudioMixerGroup mixer;
            public SoundController.SoundCategory category;
            public AudioSource[] audioSources;
            // The name of the sound each source last played: the sources share one GameObject, whose name is the last played sound's
            string[] soundNames;
            int length;

            GameObject gameObject;

            public AudioSource audioSource;

            /// <summary>
            /// True while any source in the pool is playing.
            /// </summary>
            public bool IsPlayed
            {
                get
                {
                    for (int i = 0; i < audioSources.Length; i++)
                    {
                        if (audioSources[i].isPlaying)
                            return true;
                    }
                    return false;
                }
            }

            /// <summary>
            /// Returns the first playing source, or null when none is.
            /// </summary>
            public AudioSource GetAudioSourcePlaying
            {
                get
                {
                    for (int i = 0; i < audioSources.Length; i++)
                    {
                        if (audioSources[i].isPlaying)
                            return audioSources[i];
                    }
                    return null;
                }
            }
            /// <summary>
            /// Returns the first source not playing, or null when all length sources are busy.
            /// </summary>
            public AudioSource audioSourceEmpty
            {
                get
                {
                    for (int i = 0; i < length; i++)
                    {
                        if (audioSources[i].isPlaying == false)
                        { return audioSources[i]; }
                    }
                    return null;
                }
            }

            /// <summary>
            /// Creates a child GameObject named after the category under _parent and adds _max
            /// AudioSources routed to the category's mixer group. length is fixed here and bounds
            /// every later loop.
            /// </summary>
            public void Init(SoundCategory _category, int _max, Transform _parent)
            {
                mixer = _category.mixer;

                length = _max;
                category = _category;
                gameObject = new GameObject();
                gameObject.transform.parent = _parent;
                name = gameObject.name = category.name;
                audioSources = new AudioSource[length];
                soundNames = new string[length];
                for (int i = 0; i < length; i++)
                {
                    audioSources[i] = gameObject.AddComponent<AudioSource>();
                    audioSources[i].outputAudioMixerGroup = category.mixer;
                }
            }

            public DataSound dataSounds;

            /// <summary>
            /// Queues of dialog lines held back while the category was busy: one for ordinary
            /// lines, one for forced lines with a nonzero waitTime.
            /// </summary>
            public List<DataSound> listWaitSound = new List<DataSound>();
            public List<DataSound> listWaitSoundForce = new List<DataSound>();

            public AudioSource audioSourcePlaying;

            float timePlayDialog;
            /// <summary>
            /// A non-dialog call just plays at once. A dialog call quits unless the game mood is
            /// Playing, then branches on whether this category is already playing. If it is busy, a
            /// forced line with waitTime 0 plays at once, one with a waitTime is queued and polled
            /// by CheckListForce, and an ordinary line joins listWaitSound. If it is free, dialog
            /// sources in players[2] are stopped and the line starts. The coroutine then waits out
            /// the remaining time of audioSourcePlaying, if set, before draining the ordinary queue
            /// with CheckList.
            /// </summary>
            public IEnumerator Play(int _index, bool _isDialog = false, float _pitch = -1)
            {
                if (_isDialog)
                {
                    if (GameManager.ReturnMoodGame() != GameManager.MoodGame.Playing)
                        yield break;
                    if (IsPlayed)
                    {
                        audioSourcePlaying = GetAudioSourcePlaying;
                        if (category.sounds[_index].force)
                        {
                            if (category.sounds[_index].waitTime == 0)//بلافاصله
                                PlayForce(_index, _isDialog, _pitch);
                            else
                            {
                                DataSound dta = new DataSound();
                                dta.clip = category.sounds[_index].clip;
                                dta.watingTime = category.sounds[_index].waitTime;
                                dta.nowTime = Time.time;
                                dta._index = _index;
                                dta._pitch = _pitch;
                                listWaitSoundForce.Add(dta);
                                Core.Instance.StartCoroutine(CheckListForce());
                            }
                        }
                        else
                        {
                            // The clip is chosen now and kept with the entry, but the replay later
                            // goes through Play by index, which picks a clip again.
                            DataSound dta = new DataSound();
                            dta.clip = category.sounds[_index].clip;
                            dta.watingTime = category.sounds[_index].waitTime;
                            dta.nowTime = Time.time;
                            dta._index = _index;
                            dta._pitch = _pitch;
                            listWaitSound.Add(dta);
                        }
                    }
                    else
                    {
                        // Start time of this line, used below to work out how much of a clip is
                        // left.
                        timePlayDialog = Time.time;
                        SoundController.Instance.players[(int)LantaLin.SpecialData.Sound.Category.Dialogs].StopAll();
                        Play(_index, _pitch);
                        audioSourcePlaying = audioSource;
                    }
                    if (audioSourcePlaying != null)
                    {
                        // Remaining time is clip length minus time since timePlayDialog. For
                        // example, a 5 s clip started at 10 with Time.time 12 waits 3 s.
                        _timeStartCrounine = audioSourcePlaying.clip.length - (Time.time - timePlayDialog);
                        yield return new WaitForSeconds(_timeStartCrounine);
                    }
                    CheckList();
                }
                else
                    Play(_index, _pitch);
            }

            /// <summary>
            /// Sets up a free source the same way as Play, but for a dialog it first stops every
            /// source in players[2] if this category is playing, so the forced line cuts off
            /// whatever is speaking.
            /// </summary>
            public void PlayForce(int _index, bool _isDialog = false, float _pitch = -1)
            {
                // With every source busy the forced line takes the first one
                audioSource = audioSourceEmpty ?? audioSources[0];
                audioSource.playOnAwake = false;
                audioSource.name = category.sounds[_index].name;
                soundNames[System.Array.IndexOf(audioSources, audioSource)] = category.sounds[_index].name;
                audioSource.volume = category.sounds[_index].volume;
                if (_pitch != -1)
                    audioSource.pitch = _pitch;
                else
                    audioSource.pitch = category.sounds[_index].pitch;
                audioSource.clip = category.sounds[_index].clip;
                audioSource.loop = category.sounds[_index].loop;

                if (_isDialog)
                {
                    if (GameManager.ReturnMoodGame() != GameManager.MoodGame.Playing)
                        return;
                    if (IsPlayed)
                    {
                        SoundController.Instance.players[(int)LantaLin.SpecialData.Sound.Category.Dialogs].StopAll();
                    }
                    audioSource.Play();
                    timePlayDialog = Time.time;
                    audioSourcePlaying = audioSource;
                }
                else
                    audioSource.Play();
            }

            /// <summary>
            /// Fills the first free source from the sound's settings. A pitch of -1 means use the
            /// sound's own pitch. Every call takes a fresh random clip.
            /// </summary>
            public void Play(int _index, float _pitch = -1)
            {
                audioSource = audioSourceEmpty;
                // With every source busy the sound is not played
                if (audioSource == null)
                    return;
                audioSource.playOnAwake = false;
                // An out of range item returns here, after a free source has been picked but
                // before it is changed.
                if (_index >= category.sounds.Length)
                    return;
                audioSource.name = category.sounds[_index].name;
                soundNames[System.Array.IndexOf(audioSources, audioSource)] = category.sounds[_index].name;
                audioSource.volume = category.sounds[_index].volume;
                if (_pitch != -1)
                    audioSource.pitch = _pitch;
                else
                    audioSource.pitch = category.sounds[_index].pitch;
                audioSource.clip = category.sounds[_index].clip;
                audioSource.loop = category.sounds[_index].loop;
                audioSource.Play();
            }

            /// <summary>
            /// Takes the oldest queued line. If it is still younger than its waitTime it is
            /// replayed through the dialog path and removed. Otherwise it is dropped and the next
            /// entry is tried, so lines that are too old are skipped.
            /// </summary>
            public void CheckList()
            {
                if (listWaitSound.Count > 0)
                {
                    if (Time.time - listWaitSound[0].nowTime < listWaitSound[0].watingTime)
                    {
                        Core.Instance.StartCoroutine(Play(listWaitSound[0]._index, true, listWaitSound[0]._pitch));
                        listWaitSound.RemoveAt(0);
                    }
                    else
                    {
                        listWaitSound.RemoveAt(0);
                        CheckList();
                    }
                }
            }
            /// <summary>
            /// After each end of frame, plays and removes every forced entry still within its
            /// waitTime. The loop lasts as long as the queue holds entries.
            /// </summary>
            public IEnumerator CheckListForce()
            {
                while (listWaitSoundForce.Count > 0)
                {
                    yield return new WaitForEndOfFrame();
                    for (int i = 0; i < listWaitSoundForce.Count; i++)
                    {
                        if (Time.time - listWaitSoundForce[i].nowTime < listWaitSoundForce[i].watingTime)
                        {
                            PlayForce(listWaitSoundForce[i]._index, true, listWaitSoundForce[i]._pitch);
                            listWaitSoundForce.RemoveAt(i);
                            // Steps back after RemoveAt so the entry that moved into slot i is not
                            // skipped.
                            i--;
                        }
                    }
                }
            }

            /// <summary>
            /// Stops a source only if both the sound it last played matches (set on play) and its clip is
            /// one of the sound's clips, so other sounds that share a clip stay untouched.
            /// </summary>
            public void Stop(int _index)
            {
                print("_index==" + _index);
                for (int i = 0; i < length; i++)
                {
                    if (soundNames[i] == category.sounds[_index].name)
                    {
                        for (int j = 0; j < category.sounds[_index].clips.Length; j++)
                        {
                            if (audioSources[i].clip != null && audioSources[i].clip == category.sounds[_index].clips[j])
                            {
                                print("audioSources[i].clip ===" + audioSources[i].clip);
                                print("category.sounds[_index].name===" + category.sounds[_index].clips[j]);
                                audioSources[i].Stop();
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Matches on clip alone, so every source playing any of this sound's clips is paused.
            /// </summary>
            public void Pause(int _index)
            {
                for (int i = 0; i < length; i++)
                {
                    for (int j = 0; j < category.sounds[_index].clips.Length; j++)
                    {
                        if (audioSources[i].clip != null && audioSources[i].clip == category.sounds[_index].clips[j])
                            audioSources[i].Pause();
                    }
                }
            }

            public void UnPause(int _index)
            {
                for (int i = 0; i < length; i++)
                {
                    print(category.sounds[_index].name);
                    for (int j = 0; j < category.sounds[_index].clips.Length; j++)
                    {
                        if (audioSources[i].clip != null && audioSources[i].clip == category.sounds[_index].clips[j])
                            audioSources[i].UnPause();
                    }
                }
            }

            /// <summary>
            /// Returns 0 when no source holds one of this sound's clips.
            /// </summary>
            public float GetLengthClip(int _index)
            {
                for (int i = 0; i < length; i++)
                {
                    for (int j = 0; j < category.sounds[_index].clips.Length; j++)
                    {
                        if (audioSources[i].clip != null && audioSources[i].clip == category.sounds[_index].clips[j])
                            return audioSources[i].clip.length;
                    }
                }
                return 0;
            }

            /// <summary>
            /// Stops every source in the pool whatever it is playing.
            /// </summary>
            public void StopAll()
            {
                for (int i = 0; i < length; i++)
                {
                    if (audioSources[i] != null)
                        audioSources[i].Stop();
                }
            }
            public void PauseAll()
            {
                for (int i = 0; i < length; i++)
                {
                    if (audioSources[i] != null)
                        audioSources[i].Pause();
                }
            }
            public void SetMixer(AudioMixerGroup _mixer)
            {
                mixer = _mixer;
                for (int i = 0; i < length; i++)
                    audioSources[i].outputAudioMixerGroup = mixer;
            }

            /// <summary>
            /// Writes to an exposed mixer parameter whose name equals the category name, on the
            /// mixer that owns this category's group.
            /// </summary>
            public void SetVolume(float _Volume)
            {
                mixer.audioMixer.SetFloat(name, _Volume);
            }

            /// <summary>
            /// A queued dialog request: which sound, its pitch, when it was queued (nowTime) and
            /// how long it stays valid (watingTime).
            /// </summary>
            public class DataSound
            {
                public AudioClip clip;
                public float watingTime;
                public float nowTime;
                public int _index;
                /// <summary>
                /// -1 is the marker for using the sound's own pitch, which Play and PlayForce check
                /// for.
                /// </summary>
                public float _pitch = -1;
            }
            float _timeStartCrounine = 0;
        }
        #endregion

    }
}
