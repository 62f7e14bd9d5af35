/// <summary>
/// Hands out one instance of each service, made on first use. UserInfoService and RewardService
/// come from their own singletons (which rebuild themselves if their object was destroyed).
/// </summary>
public class ServiceFactory {
	/// <summary>
	/// Made on the first read of SharedFactory and kept from then on; nothing in this class clears
	/// it, so the services it holds live as long as the factory does.
	/// </summary>
	private static ServiceFactory _sharedFactory;

	public static ServiceFactory SharedFactory {
		get {
			if (_sharedFactory == null) _sharedFactory = new ServiceFactory();
			return _sharedFactory;
		}
	}

	/// <summary>
	/// Each field stays null until its getter first runs; that call builds the service and every
	/// later call returns the same instance. RewardService and UserInfoService have no field here
	/// because their getters return those classes' own shared instances.
	/// </summary>
	private IBadgeService badgeService;
	private ICardService cardService;
	private IChallangeBallService challangeBallService;
	private IEventLocalService eventLocalService;
	private IEventMarketService eventMarketService;
	private IEventService eventService;
	private IGameDataService gameDataService;
	private IGameModeService gameModeService;
	private IGuideCheckService guideCheckService;
	private IGuideService guideService;
	private ILineUpService lineUpService;
	private IMailService mailService;
	private IPetService petService;
	private ISkillService skillService;
	private ITailService tailService;
	private ITaskService taskService;
	private ITimeService timeService;
	private IToolService toolService;
	private IUserService userService;

	/// <summary>
	/// The assignment inside the parentheses yields the new service, so the first call both stores
	/// it and returns it.
	/// </summary>
	public IBadgeService GetBadgeService () { return badgeService ?? (badgeService = new BadgeService()); }
	public ICardService GetCardService () { return cardService ?? (cardService = new CardService()); }
	public IChallangeBallService GetChallangeBallService () { return challangeBallService ?? (challangeBallService = new ChallangeBallService()); }
	public IEventLocalService GetEventLocalService () { return eventLocalService ?? (eventLocalService = new EventLocalService()); }
	public IEventMarketService GetEventMarketService () { return eventMarketService ?? (eventMarketService = new EventMarketService()); }
	public IEventService GetEventService () { return eventService ?? (eventService = new EventService()); }
	public IGameDataService GetGameDataService () { return gameDataService ?? (gameDataService = new GameDataService()); }
	public IGameModeService GetGameModeService () { return gameModeService ?? (gameModeService = new GameModeService()); }
	public IGuideCheckService GetGuideCheckService () { return guideCheckService ?? (guideCheckService = new GuideCheckService()); }
	public IGuideService GetGuideService () { return guideService ?? (guideService = new GuideService()); }
	public ILineUpService GetLineUpService () { return lineUpService ?? (lineUpService = new LineUpService()); }
	public IMailService GetMailService () { return mailService ?? (mailService = new MailService()); }
	/// <summary>
	/// Returns the IPetService despite the getter's name; PetBookSelfControl and SkillService read
	/// pet data through it.
	/// </summary>
	public IPetService GetPetDataService () { return petService ?? (petService = new PetService()); }
	/// <summary>
	/// Nothing is cached here: each call reads RewardService.SharedRewardService again, so a
	/// rebuilt singleton is what callers get.
	/// </summary>
	public IRewardService GetRewardService () { return RewardService.SharedRewardService; }
	public ISkillService GetSkillService () { return skillService ?? (skillService = new SkillService()); }
	public ITailService GetTailService () { return tailService ?? (tailService = new TailService()); }
	public ITaskService GetTaskService () { return taskService ?? (taskService = new TaskService()); }
	public ITimeService GetTimeService () { return timeService ?? (timeService = new TimeService()); }
	public IToolService GetToolService () { return toolService ?? (toolService = new ToolService()); }
	/// <summary>
	/// Read again on every call, like the reward service; Player.ActualDie and SetGetCoinInGame go
	/// through this getter each time they store results.
	/// </summary>
	public IUserInfoService GetUserInfoService () { return UserInfoService.SharedUserInfoService; }
	public IUserService GetUserService () { return userService ?? (userService = new UserService()); }
}
