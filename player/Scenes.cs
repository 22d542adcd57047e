/*
 * Builds scenes in code: StandIn calls Build with a scene index. Each build clears the camera list
 * and makes a new root Canvas. It also makes a Managers object holding a GameSceneManager and an
 * AudioManager with two AudioSources, then adds the home or game managers. Components are filled
 * through StandIn.Set with name–value pairs, and buttons get onClick calls that name a manager
 * method by string. Player reads canvas and cameras after each build to print the screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PelviRix.Audio;
using PelviRix.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace GamePlayer
{
    /// <summary>
    /// Builds scene 0 (Home) and scene 1 (Game) in code, the way their scene files hold them.
    /// </summary>
    public class Scenes
    {
        /// <summary>
        /// The same LibraryFile asset objects are passed into every scene this builds.
        /// </summary>
        private readonly LibraryFile library;

        /// <summary>
        /// The scene's UI root, which the screen shows.
        /// </summary>
        public GameObject canvas;

        /// <summary>
        /// The scene's cameras; the active ones are live.
        /// </summary>
        public readonly List<GameObject> cameras = new List<GameObject>();

        public Scenes(LibraryFile library)
        {
            this.library = library;
        }

        public void Build(int index)
        {
            // Cleared so cameras from an earlier game scene are not reported after a return to
            // Home.
            cameras.Clear();
            // The canvas has no parent, so it is a scene root; everything printed is built under
            // it.
            canvas = Ui("Canvas", null);
            GameObject managers = new GameObject("Managers", typeof(GameSceneManager));
            AudioManager audio = managers.AddComponent<AudioManager>();
            // Set returns the object it was given, so the looping music source is configured
            // inline. The first source is for effects.
            StandIn.Set(audio, ("audioLibrary", library.audio), ("audioEffectSource", managers.AddComponent<AudioSource>()), ("currentMusicAudioSource", StandIn.Set(managers.AddComponent<AudioSource>(), ("loop", true))));

            // Index 0 builds Home; every other index builds the game scene.
            if (index == 0)
            {
                BuildHome(managers);
            }
            else
            {
                BuildGame(managers);
            }
        }

        #region Home

        private void BuildHome(GameObject managers)
        {
            HomeUIManager home = managers.AddComponent<HomeUIManager>();
            // Built inactive, so none of its buttons print or can be found until something
            // activates it.
            home.UI = Ui("UI", canvas.transform);
            home.UI.SetActive(false);
            // Each label is both the object's name and its text, so "click play" matches either
            // way.
            Button(home.UI, "PLAY", home, "PlayButtonPressed");
            Button(home.UI, "HOW TO PLAY", home, "HowToPlayToggle");
            Button(home.UI, "EXIT", home, "ExitButtonPressed");

            // Placed directly under the canvas rather than under UI, so its visibility does not
            // depend on UI's.
            home.HowToPlay = Text(canvas, "How To Play", "Click a setup and a punchline on the belts to fill the joke's blanks. The audience laughs more at categories it has chemistry with; when the countdown ends the joke is told, and too few laughs end the show.").gameObject;
            home.HowToPlay.SetActive(false);
            // Fade reads the canvas field, so it must run after Build has made the canvas.
            StandIn.Set(home, ("fade", Fade()));
        }

        #endregion

        #region Game

        private void BuildGame(GameObject managers)
        {
            // Plain roots outside the canvas, reported only through the cameras list.
            GameObject crowdCamera = new GameObject("Crowd Camera");
            GameObject stageCamera = new GameObject("Stage Camera");
            // Vcam 1 to 3 sit under Stage Camera and count as active only while it is active. The
            // next line leaves only Vcam 1 on.
            List<GameObject> virtualCameras = Enumerable.Range(1, 3).Select(i => Ui("Vcam " + i, stageCamera.transform)).ToList();
            virtualCameras.Skip(1).ToList().ForEach(c => c.SetActive(false));
            StandIn.Set(stageCamera.AddComponent<CameraHandler>(), ("virtualCameraList", virtualCameras));
            // Prepend twice gives Crowd Camera, Stage Camera, Vcam 1, Vcam 2, Vcam 3, the order
            // Player prints live cameras in.
            cameras.AddRange(virtualCameras.Prepend(stageCamera).Prepend(crowdCamera));

            Animator speaker = new GameObject("Speaker", typeof(Speaker), typeof(Animator)).GetComponent<Animator>();

            for (int i = 1; i <= 3; i++)
            {
                // These objects are not stored anywhere here; they exist only as scene roots.
                new GameObject("Audience " + i, typeof(Audience), typeof(Animator));
            }

            GameObject hud = Ui("HUD", canvas.transform);
            // All five texts start empty, so none is printed until something fills it.
            TMP_Text prompt = Text(hud, "Prompt"), joke = Text(hud, "Joke"), quota = Text(hud, "Quota"), score = Text(hud, "Score"), countdown = Text(hud, "Countdown");

            UIManager ui = managers.AddComponent<UIManager>();
            // UIManager is added first because the button's click must name it as the target.
            Button table = Button(hud, "Chemistry Table", ui, "DisplayTableToggle");
            // Entries goes in after the button's Label, so GetComponentInChildren on the table
            // button returns the Label text.
            GameObject entries = Ui("Entries", table.transform);

            GameManager game = managers.AddComponent<GameManager>();
            game.setupWordConveyor = Belt(hud, "Setup Belt", WordPrefab<SetupWordController>("Setup Word"), 0);
            // Both belts run from x 0 to x 1000; the punchline belt sits 100 units below the setup
            // belt.
            game.punchlineWordConveyor = Belt(hud, "Punchline Belt", WordPrefab<PunchlineWordController>("Punchline Word"), -100);

            JokeAssemblyHandler handler = managers.AddComponent<JokeAssemblyHandler>();
            handler.deleteSelectedSetupButton = Button(hud, "DELETE SETUP", handler, "SetupWordDeleted");
            handler.deleteSelectedPunchlineButton = Button(hud, "DELETE PUNCHLINE", handler, "PunchlineWordDeleted");

            // UIManager's layers: 0 the HUD, 1 empty, 2 the belts and delete buttons.
            Type layerType = typeof(UIManager).GetNestedType("UI", BindingFlags.NonPublic);
            // The nested layer type is non-public, so the list is built by reflection and filled
            // through the IList interface.
            IList layers = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(layerType));
            GameObject[] beltLayer = { game.setupWordConveyor.gameObject, game.punchlineWordConveyor.gameObject, handler.deleteSelectedSetupButton.gameObject, handler.deleteSelectedPunchlineButton.gameObject };

            // The empty array gives a layer whose contents is an empty list, not null.
            foreach (GameObject[] contents in new[] { new[] { hud }, new GameObject[0], beltLayer })
            {
                layers.Add(StandIn.Set(Activator.CreateInstance(layerType), ("contents", contents.ToList())));
            }

            StandIn.Set(ui, ("uI", layers), ("jokeText", joke), ("audienceTypePromptText", prompt), ("jokeQuotaText", quota), ("totalScoreText", score), ("countdownText", countdown), ("fade", Fade()),
                ("chemistryTableDisplayButton", table), ("chemistryTablePromptText", table.GetComponentInChildren<TMP_Text>()), ("chemistryTableDisplay", entries), ("chemistryTablePrefab", ChemistryEntry()));

            AudienceManager audience = managers.AddComponent<AudienceManager>();
            audience.speaker = speaker;
            StandIn.Set(audience, ("unhappySoundEffects", new List<string> { "audio_crowd_boo", "audio_crowd_groan" }), ("neutralHappySoundEffects", new List<string> { "audio_crowd_chuckle" }),
                ("happySoundEffects", new List<string> { "audio_crowd_laugh", "audio_crowd_applause" }), ("hostNeutralHappySoundEffects", "audio_host_neutral_happy"), ("hostHappySoundEffects", "audio_host_happy"));

            // Only the two cameras go here; the virtual cameras belong to the CameraHandler on
            // Stage Camera.
            StandIn.Set(managers.AddComponent<CameraManager>(), ("allCameras", new[] { crowdCamera, stageCamera }));
            StandIn.Set(managers.AddComponent<LibaryHandler>(), ("promptLibrary", library.prompts), ("jokeLibrary", library.jokes), ("categoryLibrary", library.categories), ("wordsLibrary", library.words));
        }

        /// <summary>
        /// The spawn point is at x 0 and the end point at x 1000, both at height y. The speed range
        /// is 4 to 8.
        /// </summary>
        private static WordConveyor Belt(GameObject hud, string name, WordController wordPrefab, float y)
        {
            GameObject belt = Ui(name, hud.transform);
            Transform spawn = Ui("Spawn", belt.transform).transform;
            Transform end = Ui("End", belt.transform).transform;
            spawn.position = new Vector3(0, y, 0);
            end.position = new Vector3(1000, y, 0);

            return StandIn.Set(belt.AddComponent<WordConveyor>(), ("conveyorSpawnPoint", spawn), ("conveyorEndPoint", end), ("wordPrefab", wordPrefab), ("minimumSpeed", 4f), ("maximumSpeed", 8f));
        }

        /// <summary>
        /// The word object is a root marked as a prefab. The GameObject stub treats prefabs as
        /// inactive, so this object is never printed and yields no children's components.
        /// </summary>
        private static T WordPrefab<T>(string name) where T : WordController
        {
            GameObject word = Ui(name, null);
            StandIn.Prefab(word);
            T controller = word.AddComponent<T>();
            // The overload without a label makes the word object itself the button, with no Label
            // child; its texts come from Word and Category.
            Button button = Button(word, controller, "OnWordPressed");

            return StandIn.Set(controller, ("wordButton", button), ("wordBackground", button.image), ("wordText", Text(word, "Word")), ("wordCategoryText", Text(word, "Category")));
        }

        private static ChemistryAgent ChemistryEntry()
        {
            GameObject entry = Ui("Chemistry Entry", null);
            StandIn.Prefab(entry);

            return StandIn.Set(entry.AddComponent<ChemistryAgent>(), ("chemTitle", Text(entry, "Title")), ("chemAmount", Text(entry, "Amount")));
        }

        #endregion

        #region Parts

        /// <summary>
        /// Every UI object gets a RectTransform, which Print's cast relies on for buttons. A null
        /// parent leaves it a scene root.
        /// </summary>
        private static GameObject Ui(string name, Transform parent)
        {
            GameObject gameObject = new GameObject(name, typeof(RectTransform));
            gameObject.transform.SetParent(parent);
            return gameObject;
        }

        private static TMP_Text Text(GameObject parent, string name, string text = "")
        {
            TMP_Text label = Ui(name, parent.transform).AddComponent<TMP_Text>();
            label.text = text;
            return label;
        }

        /// <summary>
        /// A black overlay over the whole canvas, faded out at start.
        /// </summary>
        private Image Fade()
        {
            // Opaque black. It has no Button and no text, so Print lists nothing for it.
            Image fade = Ui("Fade", canvas.transform).AddComponent<Image>();
            fade.color = new Color(0, 0, 0, 1);
            return fade;
        }

        /// <summary>
        /// A labelled button under parent, its click wired to target's method.
        /// </summary>
        private static Button Button(GameObject parent, string label, Object target, string method)
        {
            // The label serves as both the GameObject's name and the text of its Label child.
            GameObject gameObject = Ui(label, parent.transform);
            Text(gameObject, "Label", label);
            return Button(gameObject, target, method);
        }

        /// <summary>
        /// Every button starts at 160x80, which Player prints as "160x80" at scale 1.
        /// </summary>
        private static Button Button(GameObject gameObject, Object target, string method)
        {
            ((RectTransform)gameObject.transform).sizeDelta = new Vector2(160, 80);
            gameObject.AddComponent<Image>();
            Button button = gameObject.AddComponent<Button>();
            // The method is named by a string, so renaming a manager method is not caught at
            // compile time.
            button.onClick.Add(new PersistentCall { target = target, methodName = method });
            return button;
        }

        #endregion
    }
}
