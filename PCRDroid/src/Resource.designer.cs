#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("PCRDroid.Resource", IsApplication=true)]

namespace PCRDroid {
	
	
	/// <summary>Fornece acesso para todos os recursos de aplicativo.</summary>
	public partial class Resource {
		
		public partial class Color {
			
			public const int colorPrimary = 2131034112;
			
			public const int notification_color_true = 2131034113;
			
			private Color() {
			}
		}
		
		public partial class Drawable {
			
			public const int estouNoLocal = 2131165184;
			
			public const int thumbsdown = 2131165185;
			
			public const int thumbsup = 2131165186;
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			public const int btnComoUsar = 2131230720;
			
			public const int btnDefinirComoProprio = 2131230721;
			
			public const int btnDesistir = 2131230722;
			
			public const int btnLigarCentral = 2131230723;
			
			public const int btnNoLocalACaminho = 2131230724;
			
			public const int btnOk_GPS = 2131230725;
			
			public const int btnOk_Internet = 2131230726;
			
			public const int btnOk_Servidor = 2131230727;
			
			public const int btnRegistrar = 2131230728;
			
			public const int btnRegistrarLoader = 2131230729;
			
			public const int chkAtivaNotificao = 2131230730;
			
			public const int content_frame = 2131230731;
			
			public const int conteudoPrincipal = 2131230732;
			
			public const int etChave = 2131230733;
			
			public const int fragmentPrincipal = 2131230734;
			
			public const int frame_layout_principal = 2131230735;
			
			public const int llGPS = 2131230736;
			
			public const int llInternet = 2131230737;
			
			public const int llServidor = 2131230738;
			
			public const int map = 2131230739;
			
			public const int pbLoader = 2131230740;
			
			public const int rlExceptions = 2131230741;
			
			public const int rvInformacoesVoluntario = 2131230742;
			
			public const int tvCentral = 2131230743;
			
			public const int tvEndereco = 2131230744;
			
			public const int tvFone = 2131230745;
			
			public const int tvHoraInicio = 2131230746;
			
			public const int tvInformacoesPaciente = 2131230747;
			
			public const int tvNomePaciente = 2131230748;
			
			public const int tvSolicitante = 2131230749;
			
			public const int txtGPS = 2131230750;
			
			public const int txtInternet = 2131230751;
			
			public const int txtServidor = 2131230752;
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			public const int CardViewVoluntario = 2131427328;
			
			public const int MainActivity = 2131427329;
			
			public const int RegistrarAcesso = 2131427330;
			
			public const int RegistrarProprio = 2131427331;
			
			public const int fragment_abertura01 = 2131427332;
			
			public const int fragment_abertura2 = 2131427333;
			
			public const int fragment_pcr_dados_paciente = 2131427334;
			
			public const int fragment_principal = 2131427335;
			
			private Layout() {
			}
		}
		
		public partial class Mipmap {
			
			public const int ic_launcher_round = 2131492864;
			
			public const int pcr_headset_2 = 2131492865;
			
			private Mipmap() {
			}
		}
		
		public partial class Raw {
			
			public const int pcr_an = 2131558400;
			
			private Raw() {
			}
		}
		
		public partial class String {
			
			public const int Abertura1Fragment = 2131623936;
			
			public const int Abertura2Fragment = 2131623937;
			
			public const int DadosAtendimentoFragment = 2131623938;
			
			public const int Ok = 2131623939;
			
			public const int RegistrarAcessoFragment = 2131623940;
			
			public const int avancar = 2131623941;
			
			public const int botao_principal = 2131623942;
			
			public const int botao_registrar = 2131623943;
			
			public const int codigo_ativacao = 2131623944;
			
			public const int como_usar = 2131623945;
			
			public const int definir_como_proprio = 2131623946;
			
			public const int desistir = 2131623947;
			
			public const int dialogValidacao = 2131623948;
			
			public const int dialog_deseja_atender_chamada = 2131623949;
			
			public const int estou_a_caminho = 2131623950;
			
			public const int ligar_central = 2131623951;
			
			public const int msg_notificacao_titulo = 2131623952;
			
			public const int ok = 2131623953;
			
			public const int pcr_tela_inicial = 2131623954;
			
			public const int pcr_titulo_cadastro = 2131623955;
			
			public const int permission_location_rationale = 2131623956;
			
			public const int receber_alertas = 2131623957;
			
			public const int registrar = 2131623958;
			
			public const int registrar_outra_regiao = 2131623959;
			
			public const int send_nao = 2131623960;
			
			public const int send_sim = 2131623961;
			
			public const int tagFragmentAtendimento = 2131623962;
			
			public const int tagFragmentPrincipal = 2131623963;
			
			public const int tagFragmentRegistrar = 2131623964;
			
			private String() {
			}
		}
		
		public partial class Styleable {
			
			public static int[] ActionBar, ActionBarLayout, ActionMenuItemView, ActionMenuView, ActionMode, ActivityChooserView, AlertDialog, AnimatedStateListDrawableCompat, AnimatedStateListDrawableItem, AnimatedStateListDrawableTransition, AppBarLayout, AppBarLayoutStates, AppBarLayout_Layout, AppCompatImageView, AppCompatSeekBar, AppCompatTextHelper, AppCompatTextView, AppCompatTheme, BottomAppBar, BottomNavigationView, BottomSheetBehavior_Layout, ButtonBarLayout, CardView, Chip, ChipGroup, CollapsingToolbarLayout, CollapsingToolbarLayout_Layout, ColorStateListItem, CompoundButton, CoordinatorLayout, CoordinatorLayout_Layout, DesignTheme, DrawerArrowToggle, FloatingActionButton, FloatingActionButton_Behavior_Layout, FlowLayout, FontFamily, FontFamilyFont, ForegroundLinearLayout, GradientColor, GradientColorItem, LinearLayoutCompat, LinearLayoutCompat_Layout, ListPopupWindow, LoadingImageView, MapAttrs, MaterialButton, MaterialCardView, MaterialComponentsTheme, MenuGroup, MenuItem, MenuView, NavigationView, PopupWindow, PopupWindowBackgroundState, RecycleListView, RecyclerView, ScrimInsetsFrameLayout, ScrollingViewBehavior_Layout, SearchView, SignInButton, Snackbar, SnackbarLayout, Spinner, StateListDrawable, StateListDrawableItem, SwitchCompat, TabItem, TabLayout, TextAppearance, TextInputLayout, ThemeEnforcement, Toolbar, View, ViewBackgroundHelper, ViewStubCompat;
			
			static Styleable() {
				ActionBar = new int[] {
					2130903090, 2130903091, 2130903092, 2130903196, 2130903197, 2130903198, 2130903199, 2130903200, 2130903201, 2130903215, 2130903220, 2130903221, 2130903232, 2130903274, 2130903279, 2130903284, 2130903285, 2130903287, 2130903299, 2130903309, 2130903349, 2130903362, 2130903379, 2130903383, 2130903384, 2130903431, 2130903434, 2130903503, 2130903513};
				ActionBarLayout = new int[] {
					16842931};
				ActionMenuItemView = new int[] {
					16843071};
				ActionMenuView = new int[] {
					-1};
				ActionMode = new int[] {
					2130903090, 2130903091, 2130903176, 2130903274, 2130903434, 2130903513};
				ActivityChooserView = new int[] {
					2130903237, 2130903300};
				AlertDialog = new int[] {
					16842994, 2130903123, 2130903124, 2130903339, 2130903340, 2130903359, 2130903407, 2130903408};
				AnimatedStateListDrawableCompat = new int[] {
					16843036, 16843156, 16843157, 16843158, 16843532, 16843533};
				AnimatedStateListDrawableItem = new int[] {
					16842960, 16843161};
				AnimatedStateListDrawableTransition = new int[] {
					16843161, 16843849, 16843850, 16843851};
				AppBarLayout = new int[] {
					16842964, 16843919, 16844096, 2130903232, 2130903238, 2130903334};
				AppBarLayoutStates = new int[] {
					2130903421, 2130903422, 2130903423, 2130903424};
				AppBarLayout_Layout = new int[] {
					2130903332, 2130903333};
				AppCompatImageView = new int[] {
					16843033, 2130903418, 2130903501, 2130903502};
				AppCompatSeekBar = new int[] {
					16843074, 2130903498, 2130903499, 2130903500};
				AppCompatTextHelper = new int[] {
					16842804, 16843117, 16843118, 16843119, 16843120, 16843666, 16843667};
				AppCompatTextView = new int[] {
					16842804, 2130903085, 2130903086, 2130903087, 2130903088, 2130903089, 2130903257, 2130903260, 2130903317, 2130903335, 2130903466};
				AppCompatTheme = new int[] {
					16842839, 16842926, 2130903040, 2130903041, 2130903042, 2130903043, 2130903044, 2130903045, 2130903046, 2130903047, 2130903048, 2130903049, 2130903050, 2130903051, 2130903052, 2130903054, 2130903055, 2130903056, 2130903057, 2130903058, 2130903059, 2130903060, 2130903061, 2130903062, 2130903063, 2130903064, 2130903065, 2130903066, 2130903067, 2130903068, 2130903069, 2130903070, 2130903073, 2130903074, 2130903075, 2130903076, 2130903077, 2130903084, 2130903103, 2130903117, 2130903118, 2130903119, 2130903120, 2130903121, 2130903126, 2130903127, 2130903144, 2130903149, 2130903182, 2130903183, 2130903184, 2130903185, 2130903186, 2130903187, 2130903188, 2130903189, 2130903190, 2130903193, 2130903208, 2130903217, 2130903218, 2130903219, 2130903222, 2130903224, 2130903227, 2130903228, 2130903229, 2130903230, 2130903231, 2130903284, 2130903298, 2130903337, 2130903338, 2130903341, 2130903342, 2130903343, 2130903344, 2130903345, 2130903346, 2130903347, 2130903370, 2130903371, 2130903372, 2130903378, 2130903380, 2130903387, 2130903388, 2130903389, 2130903390, 2130903399, 2130903400, 2130903401, 2130903402, 2130903415, 2130903416, 2130903438, 2130903477, 2130903478, 2130903479, 2130903480, 2130903482, 2130903483, 2130903484, 2130903485, 2130903488, 2130903489, 2130903515, 2130903516, 2130903517, 2130903518, 2130903534, 2130903536, 2130903537, 2130903538, 2130903539, 2130903540, 2130903541, 2130903542, 2130903543, 2130903544, 2130903545};
				BottomAppBar = new int[] {
					2130903093, 2130903246, 2130903247, 2130903248, 2130903249, 2130903280};
				BottomNavigationView = new int[] {
					2130903232, 2130903303, 2130903305, 2130903307, 2130903308, 2130903312, 2130903313, 2130903314, 2130903316, 2130903358};
				BottomSheetBehavior_Layout = new int[] {
					2130903097, 2130903098, 2130903100, 2130903101};
				ButtonBarLayout = new int[] {
					2130903078};
				CardView = new int[] {
					16843071, 16843072, 2130903137, 2130903138, 2130903139, 2130903140, 2130903141, 2130903142, 2130903202, 2130903203, 2130903204, 2130903205, 2130903206};
				Chip = new int[] {
					16842804, 16842923, 16843039, 16843087, 16843237, 2130903146, 2130903147, 2130903148, 2130903150, 2130903151, 2130903152, 2130903154, 2130903155, 2130903156, 2130903157, 2130903158, 2130903159, 2130903164, 2130903165, 2130903166, 2130903169, 2130903170, 2130903171, 2130903172, 2130903173, 2130903174, 2130903175, 2130903278, 2130903288, 2130903292, 2130903392, 2130903405, 2130903490, 2130903492};
				ChipGroup = new int[] {
					2130903145, 2130903160, 2130903161, 2130903162, 2130903409, 2130903410};
				CollapsingToolbarLayout = new int[] {
					2130903179, 2130903180, 2130903207, 2130903239, 2130903240, 2130903241, 2130903242, 2130903243, 2130903244, 2130903245, 2130903394, 2130903396, 2130903426, 2130903503, 2130903504, 2130903514};
				CollapsingToolbarLayout_Layout = new int[] {
					2130903327, 2130903328};
				ColorStateListItem = new int[] {
					16843173, 16843551, 2130903079};
				CompoundButton = new int[] {
					16843015, 2130903128, 2130903129};
				CoordinatorLayout = new int[] {
					2130903315, 2130903425};
				CoordinatorLayout_Layout = new int[] {
					16842931, 2130903324, 2130903325, 2130903326, 2130903329, 2130903330, 2130903331};
				DesignTheme = new int[] {
					2130903106, 2130903107};
				DrawerArrowToggle = new int[] {
					2130903082, 2130903083, 2130903095, 2130903181, 2130903225, 2130903271, 2130903414, 2130903494};
				FloatingActionButton = new int[] {
					2130903093, 2130903094, 2130903102, 2130903232, 2130903250, 2130903251, 2130903278, 2130903286, 2130903356, 2130903382, 2130903392, 2130903405, 2130903532};
				FloatingActionButton_Behavior_Layout = new int[] {
					2130903096};
				FlowLayout = new int[] {
					2130903310, 2130903336};
				FontFamily = new int[] {
					2130903261, 2130903262, 2130903263, 2130903264, 2130903265, 2130903266};
				FontFamilyFont = new int[] {
					16844082, 16844083, 16844095, 16844143, 16844144, 2130903259, 2130903267, 2130903268, 2130903269, 2130903523};
				ForegroundLinearLayout = new int[] {
					16843017, 16843264, 2130903270};
				GradientColor = new int[] {
					16843165, 16843166, 16843169, 16843170, 16843171, 16843172, 16843265, 16843275, 16844048, 16844049, 16844050, 16844051};
				GradientColorItem = new int[] {
					16843173, 16844052};
				LinearLayoutCompat = new int[] {
					16842927, 16842948, 16843046, 16843047, 16843048, 2130903221, 2130903223, 2130903357, 2130903404};
				LinearLayoutCompat_Layout = new int[] {
					16842931, 16842996, 16842997, 16843137};
				ListPopupWindow = new int[] {
					16843436, 16843437};
				LoadingImageView = new int[] {
					2130903168, 2130903296, 2130903297};
				MapAttrs = new int[] {
					2130903081, 2130903130, 2130903131, 2130903132, 2130903133, 2130903134, 2130903135, 2130903136, 2130903318, 2130903319, 2130903320, 2130903321, 2130903348, 2130903351, 2130903524, 2130903525, 2130903526, 2130903527, 2130903528, 2130903529, 2130903530, 2130903531, 2130903533, 2130903546};
				MaterialButton = new int[] {
					16843191, 16843192, 16843193, 16843194, 2130903093, 2130903094, 2130903210, 2130903287, 2130903289, 2130903290, 2130903291, 2130903293, 2130903294, 2130903392, 2130903427, 2130903428};
				MaterialCardView = new int[] {
					2130903427, 2130903428};
				MaterialComponentsTheme = new int[] {
					2130903106, 2130903107, 2130903153, 2130903163, 2130903167, 2130903182, 2130903183, 2130903189, 2130903190, 2130903192, 2130903231, 2130903258, 2130903352, 2130903353, 2130903363, 2130903395, 2130903411, 2130903462, 2130903467, 2130903468, 2130903469, 2130903470, 2130903471, 2130903472, 2130903473, 2130903474, 2130903475, 2130903476, 2130903481, 2130903486, 2130903487, 2130903491};
				MenuGroup = new int[] {
					16842766, 16842960, 16843156, 16843230, 16843231, 16843232};
				MenuItem = new int[] {
					16842754, 16842766, 16842960, 16843014, 16843156, 16843230, 16843231, 16843233, 16843234, 16843235, 16843236, 16843237, 16843375, 2130903053, 2130903071, 2130903072, 2130903080, 2130903195, 2130903293, 2130903294, 2130903364, 2130903403, 2130903519};
				MenuView = new int[] {
					16842926, 16843052, 16843053, 16843054, 16843055, 16843056, 16843057, 2130903381, 2130903429};
				NavigationView = new int[] {
					16842964, 16842973, 16843039, 2130903232, 2130903273, 2130903303, 2130903304, 2130903306, 2130903308, 2130903311, 2130903314, 2130903358};
				PopupWindow = new int[] {
					16843126, 16843465, 2130903365};
				PopupWindowBackgroundState = new int[] {
					2130903420};
				RecycleListView = new int[] {
					2130903366, 2130903369};
				RecyclerView = new int[] {
					16842948, 16842993, 2130903252, 2130903253, 2130903254, 2130903255, 2130903256, 2130903323, 2130903391, 2130903413, 2130903419};
				ScrimInsetsFrameLayout = new int[] {
					2130903301};
				ScrollingViewBehavior_Layout = new int[] {
					2130903099};
				SearchView = new int[] {
					16842970, 16843039, 16843296, 16843364, 2130903169, 2130903194, 2130903216, 2130903272, 2130903295, 2130903322, 2130903385, 2130903386, 2130903397, 2130903398, 2130903430, 2130903435, 2130903535};
				SignInButton = new int[] {
					2130903125, 2130903191, 2130903393};
				Snackbar = new int[] {
					2130903411, 2130903412};
				SnackbarLayout = new int[] {
					16843039, 2130903232, 2130903354};
				Spinner = new int[] {
					16842930, 16843126, 16843131, 16843362, 2130903379};
				StateListDrawable = new int[] {
					16843036, 16843156, 16843157, 16843158, 16843532, 16843533};
				StateListDrawableItem = new int[] {
					16843161};
				SwitchCompat = new int[] {
					16843044, 16843045, 16843074, 2130903406, 2130903417, 2130903436, 2130903437, 2130903439, 2130903495, 2130903496, 2130903497, 2130903520, 2130903521, 2130903522};
				TabItem = new int[] {
					16842754, 16842994, 16843087};
				TabLayout = new int[] {
					2130903440, 2130903441, 2130903442, 2130903443, 2130903444, 2130903445, 2130903446, 2130903447, 2130903448, 2130903449, 2130903450, 2130903451, 2130903452, 2130903453, 2130903454, 2130903455, 2130903456, 2130903457, 2130903458, 2130903459, 2130903460, 2130903461, 2130903463, 2130903464, 2130903465};
				TextAppearance = new int[] {
					16842901, 16842902, 16842903, 16842904, 16842906, 16842907, 16843105, 16843106, 16843107, 16843108, 16843692, 2130903260, 2130903466};
				TextInputLayout = new int[] {
					16842906, 16843088, 2130903108, 2130903109, 2130903110, 2130903111, 2130903112, 2130903113, 2130903114, 2130903115, 2130903116, 2130903211, 2130903212, 2130903213, 2130903214, 2130903235, 2130903236, 2130903275, 2130903276, 2130903277, 2130903281, 2130903282, 2130903283, 2130903373, 2130903374, 2130903375, 2130903376, 2130903377};
				ThemeEnforcement = new int[] {
					16842804, 2130903233, 2130903234};
				Toolbar = new int[] {
					16842927, 16843072, 2130903122, 2130903177, 2130903178, 2130903196, 2130903197, 2130903198, 2130903199, 2130903200, 2130903201, 2130903349, 2130903350, 2130903355, 2130903360, 2130903361, 2130903379, 2130903431, 2130903432, 2130903433, 2130903503, 2130903505, 2130903506, 2130903507, 2130903508, 2130903509, 2130903510, 2130903511, 2130903512};
				View = new int[] {
					16842752, 16842970, 2130903367, 2130903368, 2130903493};
				ViewBackgroundHelper = new int[] {
					16842964, 2130903093, 2130903094};
				ViewStubCompat = new int[] {
					16842960, 16842994, 16842995};
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
		
		public partial class Xml {
			
			/// <summary>Recurso XML <c>Resources/xml/xamarin_essentials_fileprovider_file_paths.xml</c></summary>
			public const int xamarin_essentials_fileprovider_file_paths = 2131820544;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
