// Stand-in for the Unity player's start of the game: it starts the stand-in servers, registers the
// Java plug-in stand-ins and builds the boot scene "Game" (the objects the scene file holds in the
// original) in code. Both the console player and the tests boot through here.
using System;
using System.Reflection;
using Player.Plugins;
using Servers;
using UnityEngine;

namespace Player
{
    public class GameBoot
    {
        /// <summary>The login server's port, as the setting file's centerServerAddress names it.</summary>
        public const int LoginPort = 18081;
        public const int DefaultGamePort = 18082;
        /// <summary>The login server's accounts, kept in the phone's data folder so that a second start logs in again.</summary>
        public const string AccountsFile = "accounts.json";

        public LoginServer Login { get; private set; }
        public GameServer Game { get; private set; }

        /// <summary>The channel SDK's stand-in of the platform type the phone reports (null for the plain build).</summary>
        public ChannelSdk Channel { get; private set; }

        private Main main;

        /// <summary>The root of every UI object: the panel managers' roots and the loading panel.</summary>
        public GameObject UIRoot { get; private set; }

        /// <summary>Starts the servers and builds the scene; frames run from the first RunFrame on.</summary>
        public static GameBoot Start(string persistentDataPath, int gamePort = DefaultGamePort, int platformType = 0)
        {
            var boot = new GameBoot();
            boot.Login = new LoginServer(LoginPort, System.IO.Path.Combine(persistentDataPath, AccountsFile));
            boot.Game = new GameServer(gamePort, boot.Login.Accounts);
            // id, name, host, port, state (index into the tag images), working (0 or 1)
            boot.Login.GameServers.Add("1,测试服,127.0.0.1," + gamePort + ",1,1");

            Host.persistentDataPath = persistentDataPath;
            Host.RegisterJavaClass(GetPlatformTypeHandler.JavaClass, new GetPlatformTypeHandler(platformType));
            EFUNFUNGameSdk efun = new EFUNFUNGameSdk(boot.Login);
            Host.RegisterJavaClass(EFUNFUNGameSdk.JavaClass, efun);
            Host.RegisterJavaClass(NotificationUtil.JavaClass, new NotificationUtil());
            // The channel build's sign-in and billing SDK.
            switch (platformType)
            {
                case Config.EmPlatformType.UC_PLATFORM:
                    Host.RegisterJavaClass(Plugins.UCGameSdk.JavaClass, boot.Channel = new Plugins.UCGameSdk(boot.Login));
                    break;
                case Config.EmPlatformType.EFUN:
                case Config.EmPlatformType.EFUN_THAILAND:
                    boot.Channel = efun;
                    break;
                case MyConst.PlatformType.TENCENT:
                    Host.RegisterJavaClass(Plugins.TencentGameSdk.JavaClass, boot.Channel = new Plugins.TencentGameSdk(boot.Login));
                    break;
                case Config.EmPlatformType.ZHANGQU:
                    Host.RegisterJavaClass(Plugins.ZhangQuGameSdk.JavaClass, boot.Channel = new Plugins.ZhangQuGameSdk(boot.Login, "1"));
                    break;
                case Config.EmPlatformType.JuHeSdk:
                    Host.RegisterJavaClass(Plugins.JuheGameSdk.JavaClass, boot.Channel = new Plugins.JuheGameSdk(boot.Login));
                    Host.RegisterJavaClass(Plugins.ZhangQuGameSdk.JavaClass, new Plugins.ZhangQuGameSdk(boot.Login, string.Empty));
                    break;
            }

            // The scene the intro loads by name ("Game"), and the scene the phone starts in.
            PlayerLoop.RegisterScene("Game", boot.BuildScene);
            boot.BuildScene();
            return boot;
        }

        /// <summary>The game started again on the same phone, the servers running on (a new process: the caller resets the game's statics first).</summary>
        public void Relaunch()
        {
            PlayerLoop.RegisterScene("Game", BuildScene);
            BuildScene();
        }

        /// <summary>
        /// The boot scene. Everything is built under inactive roots so that each component has its
        /// inspector fields set before its Awake runs, as a scene file gives them.
        /// </summary>
        private void BuildScene()
        {
            // Main, with the prefabs it instantiates and the object the level managers go on.
            GameObject mainGo = new GameObject("Main");
            mainGo.SetActive(false);
            main = mainGo.AddComponent<Main>();
            main.BundleVersion = "2.5.0";
            main.loadingMgrPrefab = Resources.Load("GameCtrl/LoadingMgr") as GameObject;
            main.downloadMgrPrefab = Resources.Load("GameCtrl/DownloadMgr") as GameObject;
            main.inputMgrPrefab = Resources.Load("GameCtrl/InputMgr") as GameObject;
            main.atlasTextureCenterPrefab = Resources.Load("GameCtrl/AtlasTextureCenter") as GameObject;
            main.audioMgrPrefab = Resources.Load("GameCtrl/AudioMgrPrefab") as GameObject;
            main.levelManagerGo = Child(mainGo, "LevelManager");

            // The network objects and the loaders.
            GameObject services = new GameObject("Services");
            services.SetActive(false);
            Child(services, "NetService").AddComponent<NetService>();   // brings RegisterService
            Child(services, "AssetBundleLoader").AddComponent<AssetBundleLoader>();
            Child(services, "ResourceManager").AddComponent<ResourceManager>();
            Child(services, "ServerTimer").AddComponent<ServerTimer>();
            Child(services, "GameSettingData").AddComponent<GameSettingData>();   // the settings kept in PlayerPrefs
            Child(services, "StrengthEnergyStation").AddComponent<StrengthEnergyStation>();   // stamina and energy recovery timers
            TDDebug log = Child(services, "TDDebug").AddComponent<TDDebug>();
            log.debugNet = log.debugLoad = log.debugNewGuide = DebugLevel.Info;

            // The UI: a root with the UI camera, one manager per UI group, each with its panel root.
            UIRoot = new GameObject("UI Root");
            UIRoot.SetActive(false);
            UIRoot.AddComponent<UIRoot>();
            GameObject cameraGo = Child(UIRoot, "Camera");
            // NGUI's orthographic UI camera; the root is not scaled, so a unit is a pixel of the 720-high screen.
            Camera uiCamera = cameraGo.AddComponent<Camera>();
            uiCamera.orthographic = true;
            uiCamera.orthographicSize = Screen.height / 2;
            cameraGo.AddComponent<UICamera>();

            UIPanelManagerLogin login = Manager<UIPanelManagerLogin>("UIPanelManagerLogin");
            login.lblBundleVersion = Child(login.gameObject, "lblBundleVersion").AddComponent<UILabel>();
            login.nameTexture = Child(login.gameObject, "nameTexture");

            UIPanelManagerGlobal global = Manager<UIPanelManagerGlobal>("UIPanelManagerGlobal");
            global.systemBroadCactRoot = Child(global._root, "systemBroadCactRoot");
            global.forceInputPanel = Filled(Child(global._root, "ForceInputPanel").AddComponent<ForceInputPanel>());
            global.forceInputPanel.gameObject.SetActive(false);
            global.flowerPanel = Filled(Child(global._root, "LoadingFlowerPanel").AddComponent<LoadingFlowerPanel>());
            global.flowerPanel.gameObject.SetActive(false);
            global.yuanBaoEffect = Filled(Child(global._root, "yuanBaoEffect").AddComponent<UIParticleEffect>());
            global.yinLiangEffect = Filled(Child(global._root, "yinLiangEffect").AddComponent<UIParticleEffect>());
            // The tips UIPopTipsManager.PopText shows: the hidden floating tip it clones, and the boxed tip.
            UIPopTipsManager tips = Child(global._root, "UIPopTipsManager").AddComponent<UIPopTipsManager>();
            tips.flyTipsPrefab = Filled(Child(tips.gameObject, "FlyTips").AddComponent<FlyTipsCtrl>()).gameObject;
            tips.flyTipsPrefab.SetActive(false);
            tips.popTipsCtrl = Filled(Child(tips.gameObject, "PopTips").AddComponent<PopTipsCtrl>());
            tips.popTipsCtrl.gameObject.SetActive(false);

            Manager<UIPanelManagerMainCity>("UIPanelManagerMainCity");
            Manager<UIPanelManagerBattle>("UIPanelManagerBattle");
            Manager<UIPanelManagerClub>("UIPanelManagerClub");
            Manager<UIPanelManagerWarhighest>("UIPanelManagerWarhighest");

            Filled(Child(UIRoot, "UILoadingPanel").AddComponent<UILoadingPanel>());
            // The screen's background behind every panel: the touches no UI takes go on to the scene.
            GameObject background = Child(UIRoot, "ScreenBackground");
            background.AddComponent<BoxCollider>();
            background.AddComponent<UIScreenBackgroundMessage>();

            // The showcase of hero models behind the hero panels (no art: its cameras and roots are blank).
            GameObject models = new GameObject("DisplayModelManager");
            models.SetActive(false);
            Filled(models.AddComponent<DisplayModelManager>()).competitionHeroModelArray = new DisplayModelController[0];
            foreach (MonoBehaviour part in models.GetComponentsInChildren<MonoBehaviour>(true))
                if (!(part is DisplayModelManager))
                    Filled(part);

            // Awake runs now, in scene order; Start and Update with the first frame.
            services.SetActive(true);
            UIRoot.SetActive(true);
            models.SetActive(true);
            mainGo.SetActive(true);
        }

        private T Manager<T>(string name) where T : UIPanelManagerBase
        {
            T manager = Child(UIRoot, name).AddComponent<T>();
            manager._root = Child(manager.gameObject, "Root");
            return manager;
        }

        private static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            go.layer = parent.layer;
            return go;
        }

        /// <summary>
        /// Gives each unset public reference field that the component's class declares (a GameObject or a component)
        /// a child object named after the field, holding a component of the field's type: the
        /// parts a scene panel is made of (labels, sliders, textures).
        /// </summary>
        private static T Filled<T>(T component) where T : Component
        {
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (field.GetValue(component) != null)
                    continue;
                if (field.FieldType == typeof(GameObject))
                    field.SetValue(component, Child(component.gameObject, field.Name));
                else if (typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract)
                {
                    GameObject go = Child(component.gameObject, field.Name);
                    field.SetValue(component, field.FieldType == typeof(Transform) ? go.transform : go.AddComponent(field.FieldType));
                }
            }
            return component;
        }

        /// <summary>
        /// Closes the game, as the phone ends its process: the servers stop, and Main's log
        /// listener (subscribed in Main.Start) goes with the game.
        /// </summary>
        public void Stop()
        {
            if (main != null)
                Application.logMessageReceived -= (Application.LogCallback)Delegate.CreateDelegate(typeof(Application.LogCallback), main,
                    typeof(Main).GetMethod("ProgressExceptionReport", BindingFlags.Instance | BindingFlags.NonPublic));
            Login.Dispose();
            Game.Dispose();
        }
    }
}
