/*
 * Fills a loading screen with details of the race about to start, then turns it into a
 * tap-to-continue prompt. Start picks one of three layouts from static state. Award-rank normal
 * races list the AI opponents, other award-rank races hide most panels, and offline levels show
 * either an exam badge panel or the per-star reward panel. A loader calls RefreshProgress(int)
 * while loading and RefreshProgress(delegate) once done. The second call either fires the continue
 * handler at once or starts a ten-second countdown, which Update ends by firing the handler as if
 * the container were tapped.
 */
using UnityEngine;

public class LoadingView : AbstractView
{
	public UILabel labelTip;
	public UILabel labelLoading;
	public UILabel labelProgress;
	
	public AudioClip soundLoading;
	
	public GameObject container;
	
	public UIEventListener.VoidDelegate delClickToContinue;
	
	//raceplay
	public UILabel labelTitle;
	public UILabel labelRule;
	public UILabel labelTrack;
	
	public UISprite imgCarClass;
	public UILabel labelCarNameHint;
	public UILabel labelCarName;
	
	public UISprite imgTrack;
	
	//raceProgressPanel
	public GameObject panelRegular;
	public UILabel panelInfoLabelTitle;
	public UILabel panelInfoLabelRankHint;
	public UILabel panelInfoLabelStarHint;
	
	public UILabel panelInfoLabelCoinBenefitHint;
	public UILabel panelInfoLabelSkillPointBenefitHint;
	
	public GameObject panelStand1;
	public UILabel panelInfoLabelStand1;
	public UISprite panelInfoImgStand1;
	public UILabel panelInfoLabelStand1Coin;
	public UILabel panelInfoLabelStand1SkillPoint;
	
	public GameObject panelStand2;
	public UILabel panelInfoLabelStand2;
	public UISprite panelInfoImgStand2;
	public UILabel panelInfoLabelStand2Coin;
	public UILabel panelInfoLabelStand2SkillPoint;
	
	public GameObject panelStand3;
	public UILabel panelInfoLabelStand3;
	public UISprite panelInfoImgStand3;
	public UILabel panelInfoLabelStand3Coin;
	public UILabel panelInfoLabelStand3SkillPoint;

	public UILabel panelInfoLabelNewRecord;
	public UILabel panelInfoLabelNewRecordCoin;
	public UILabel panelInfoLabelNewRecordSkillPoint;
	
	public GameObject panelFirstPlay;
	public UILabel panelInfoLabelFirstPlay;
	public UILabel panelInfoLabelFirstPlayCoin;
	public UILabel panelInfoLabelFirstPlaySkillPoint;
	
	public GameObject panelFirstPlayObtained;
	public UILabel panelFirstPlayObtainedHint;
	
	//raceExamPanel
	public GameObject panelExam;
	public UILabel panelExamHint;
	public UISprite panelExamBargeBackground;
	public UISprite panelExamBargeForeground;
	
	//raceAwardRankPanel
	public GameObject[] panelAwardItems;
	
	public GameObject panelAward;
	public UILabel panelNick;
	public UILabel panelLevel;
	public UILabel panelCar;
	
	public GameObject panelWidgetInfo;
 
	public UISprite spriteNewRecord;
	public UISprite spriteFirstPlay;
	public UISprite spriteFirstPlayNew;
	
	public TweenColor tween;
	
	/// <summary>
	/// Prefix joined with a car class name to form the class icon sprite name, so a class named "A"
	/// would give "IconA".
	/// </summary>
	const string STR_ICON_RANK = "Icon";
	
	private void Awake()
	{
		// These sprite names come from the localized string table, so the badge art follows the
		// current language; Awake runs before Start, so they are set before any panel is filled.
		this.spriteFirstPlay.spriteName	= i18n.GetString(StringDefine.POINT_AMOUNT_OBTAINED);
		this.spriteFirstPlayNew.spriteName	= i18n.GetString(StringDefine.POINT_AMOUNT_OBTAINED);
		this.spriteNewRecord.spriteName = i18n.GetString(StringDefine.POINT_AMOUNT_NEW_RECORD);
	}
	
	/// <summary>
	/// Set to true only by RefreshProgress(delegate) in its non-skip branch; while true, Update
	/// counts countdown down each frame.
	/// </summary>
	private bool waitForCountdown	= false;
	/// <summary>
	/// Seconds left before the continue handler fires on its own, starting at 10.
	/// </summary>
	private float countdown			= 10.0f;
	
	// Use this for initialization
	void Start()
	{
		// The static pair SceneConstant.isAwardRank and RaceManager.IsNormal chooses the layout;
		// RefreshProgress checks the same pair to decide whether to skip the countdown.
		if (SceneConstant.isAwardRank)
		{
			if (RaceManager.IsNormal)
			{
				this.labelTitle.text	= AwardRankManager.CurrentEntity.name;
				this.labelRule.text		= string.Format(i18n.GetString(StringDefine.LOADING_RULE), i18n.GetString(StringDefine.LOADING_RULE_NORMAL)); 
				
				// A trackDir of 0 appends the LOADING_DIR_1 text and any other value appends
				// LOADING_DIR_2; the offline branch below makes the same choice from IsReverse.
				if (AwardRankManager.CurrentEntity.trackDir.Value == 0)
				{
					this.labelTrack.text =  string.Format(i18n.GetString(StringDefine.LOADING_TRACK),
						AwardRankManager.CurrentEntity.GetRoadName(), AwardRankManager.CurrentEntity.trackLap.Value) + " " + i18n.GetString(StringDefine.LOADING_DIR_1);
				}	
				else
				{
					this.labelTrack.text	=  string.Format(i18n.GetString(StringDefine.LOADING_TRACK),
						AwardRankManager.CurrentEntity.GetRoadName(), AwardRankManager.CurrentEntity.trackLap.Value) + " " + i18n.GetString(StringDefine.LOADING_DIR_2);
				}
																														
				this.labelCarNameHint.text	= string.Format(i18n.GetString(StringDefine.LOADING_CAR), CarInfoManager.GetCurrentCarInfo().ClassType.ClassTypeName, CarInfoManager.GetCurrentCarInfo().CarName);
				this.imgCarClass.spriteName		= STR_ICON_RANK + CarInfoManager.GetCurrentCarInfo().ClassType.ClassTypeName;
				this.labelCarName.text			= CarInfoManager.GetCurrentCarInfo().CarName; 
				
				this.panelRegular.SetActive(false);
				this.panelExam.SetActive(false);
				
				this.panelAward.SetActive(true);
				this.panelNick.text		= i18n.GetString(StringDefine.COMMON_NICK);
				this.panelLevel.text	= i18n.GetString(StringDefine.COMMON_LEVEL);
				this.panelCar.text		= i18n.GetString(StringDefine.COMMON_CAR);
				
				// Each prepared row is paired with the AI at the same index, and rows past the end
				// of aiList are hidden, so with 5 rows and 3 AIs rows 3 and 4 are switched off.
				for (int i = 0; i < panelAwardItems.Length; i++)
				{
					if (i >= AwardRankManager.CurrentAIInfo.aiList.Count)
					{
						panelAwardItems[i].gameObject.SetActive(false);
						continue;	
					}
					else
					{
						panelAwardItems[i].gameObject.SetActive(true);
					}
					
					EntityAwardRankAIInfo ai	= AwardRankManager.CurrentAIInfo.aiList[i];
					// Each row must have at least three UILabels (name, rank title, car) and one
					// UISprite (avatar) among its children, in that order; fewer would throw
					// IndexOutOfRangeException.
					UILabel[] labels			= panelAwardItems[i].GetComponentsInChildren<UILabel>();
					
					labels[0].text				= ai.aiName;
					// The AI's skill point total is mapped to an archivement, and that
					// archivement's name is shown as the AI's rank title.
					labels[1].text				= ArchiveInfoManager.GetArchivementBySkillPoint(ai.skillPoint.Value).ArchiveName;
					labels[2].text				= CarInfoManager.GetCarInfoByGID(ai.carId.Value).CarName;
					
					UISprite[] sprites	= panelAwardItems[i].GetComponentsInChildren<UISprite>();
					sprites[0].spriteName = "Avatar_" + ai.aiIcon;
				}

				LevelInfo levelInfo	= LevelInfoManager.GetSelectedLevelInfo();
				
				//track
				this.imgTrack.spriteName = levelInfo.TrackInfo.TrackPic;
			}
			else
			{
				// Award-rank races that are not normal keep only the car and track text;
				// RefreshProgress also skips the countdown for this case.
				this.labelTitle.gameObject.SetActive(false);
				this.imgTrack.gameObject.SetActive(false);
				
				this.panelRegular.SetActive(false);
				this.panelWidgetInfo.SetActive(false);
			}
		}
		else
		{
			this.labelTip.text		= TipInfoModel.GetRandomTip();
			
			LevelInfo levelInfo		= LevelInfoManager.GetSelectedLevelInfo();
			
			// Chapter ids start at 0 but are shown from 1, and levels are numbered six to a
			// chapter, so a level with Id 14 in chapter 2 is titled chapter 3, level 3.
			string chapterName	= (levelInfo.ChapterId+1).ToString();
			string trackName	= levelInfo.TrackInfo.TrackName;
			int levelNumber		= levelInfo.Id % 6 + 1;
			
			// Chapters from index 9 up take the exam layout: the chapter shows as "L" and the
			// title uses the exam's archivement name instead of the track name.
			if (levelInfo.ChapterId >= 9)//exam mode
			{
				chapterName	= "L";
				
				// Exam levels are numbered by their offset in the exam chapter: if its first level
				// had Id 54, level Id 56 gives 3, which then indexes ArchiveInfoData.datas for the
				// name, badge sprites and skill points.
				levelNumber	= levelInfo.Id - LevelInfoManager.GetExamChapter().LevelInfos[0].Id + 1;
				trackName	= ArchiveInfoData.datas[levelNumber].ArchiveName;
				
				this.labelRule.text		= string.Format(i18n.GetString(StringDefine.LOADING_RULE), i18n.GetString(StringDefine.EXAM_STRING)); 
				this.labelTitle.text	= string.Format(i18n.GetString(StringDefine.LOADING_TITLE), chapterName, levelNumber, string.Format(i18n.GetString(StringDefine.GROPING), trackName));
			}
			else
			{
				trackName			= trackName + " " + levelInfo.RaceType.ModeName;
				
				this.labelRule.text		= string.Format(i18n.GetString(StringDefine.LOADING_RULE), levelInfo.RaceType.Desc); 
				this.labelTitle.text	= string.Format(i18n.GetString(StringDefine.LOADING_TITLE), chapterName, levelNumber, trackName);
			}
		
			
			this.labelCarNameHint.text		= string.Format(i18n.GetString(StringDefine.LOADING_CAR), CarInfoManager.GetCurrentCarInfo().ClassType.ClassTypeName, CarInfoManager.GetCurrentCarInfo().CarName);
			this.imgCarClass.spriteName		= STR_ICON_RANK + CarInfoManager.GetCurrentCarInfo().ClassType.ClassTypeName;
			this.labelCarName.text			= CarInfoManager.GetCurrentCarInfo().CarName; 
			
			if (!levelInfo.IsReverse)
			{
				this.labelTrack.text =  string.Format(i18n.GetString(StringDefine.LOADING_TRACK),
					levelInfo.TrackInfo.TrackName, levelInfo.RoundAmount) + " " + i18n.GetString(StringDefine.LOADING_DIR_1);
			}	
			else
			{
				this.labelTrack.text	=  string.Format(i18n.GetString(StringDefine.LOADING_TRACK),
					levelInfo.TrackInfo.TrackName, levelInfo.RoundAmount) + " " + i18n.GetString(StringDefine.LOADING_DIR_2);
			}		
			
			//track
			this.imgTrack.spriteName = levelInfo.TrackInfo.TrackPic;
			
			// Repeats the exam test to pick the lower panel; for exams levelNumber already holds
			// the exam offset computed above.
			if (levelInfo.ChapterId >= 9)
			{
				this.panelRegular.SetActive(false);
				this.panelExam.SetActive(true);
				
				this.panelExamBargeBackground.spriteName	= ArchiveInfoData.datas[levelNumber].IconLarge;
				this.panelExamBargeForeground.spriteName	= ArchiveInfoData.datas[levelNumber].IconForeground;
				
				// An exam counts as not yet passed while the player's current archivement Id is
				// below this exam's number; the hint then asks for first place and states the
				// skill points the exam grants.
				if (ArchiveInfoManager.GetCurrentArchivement().Id < levelNumber)
				{
					this.panelExamHint.text	= string.Format(i18n.GetString(StringDefine.POINT_RANK_AMOUNT), 1) +
												string.Format(i18n.GetString(StringDefine.CONTENT_EXAM_PASS_POINT), ArchiveInfoData.datas[levelNumber].SkillPoint);
				}
				else
				{
					this.panelExamHint.text	= i18n.GetString(StringDefine.CONTENT_EXAM_OBTAINED);
				}
			}
			else
			{
				this.panelRegular.SetActive(true);
				this.panelExam.SetActive(false);
				
				//race info
				this.panelInfoLabelTitle.text	= i18n.GetString(StringDefine.LOADING_TITLE_INFO);	
				this.panelInfoLabelRankHint.text	= i18n.GetString(StringDefine.POINT_RANK);
				this.panelInfoLabelStarHint.text	= i18n.GetString(StringDefine.POINT_STAR);
				
				this.panelInfoLabelCoinBenefitHint.text	= i18n.GetString(StringDefine.POINT_COIN);
				this.panelInfoLabelSkillPointBenefitHint.text	= i18n.GetString(StringDefine.POINT_SKILL);
				
				this.panelInfoLabelNewRecord.text		= i18n.GetString(StringDefine.POINT_ICON_NEW_RECORD);
				// Reward amounts are shown with a leading plus, so a record reward of 200 coins
				// reads "+200".
				this.panelInfoLabelNewRecordCoin.text	= "+" + levelInfo.RecordRewardCoin.ToString();
				this.panelInfoLabelNewRecordSkillPoint.text	= "+" + levelInfo.RecordRewardSkillPoint;
				
				this.panelInfoLabelFirstPlay.text		= i18n.GetString(StringDefine.POINT_ICON_FIRST_PLAY);
				this.panelInfoLabelFirstPlayCoin.text	= "+" + levelInfo.FirstPassRewardCoin.ToString();
				this.panelInfoLabelFirstPlaySkillPoint.text	= "+" + levelInfo.FirstPassRewardSkilPoint;
				
				// The three star stands read slots 0, 1 and 2 of the reward arrays, so those
				// arrays need at least three entries.
				this.panelInfoLabelStand1Coin.text	= "+" + levelInfo.StarRewardCoin[0].ToString();
				this.panelInfoLabelStand1SkillPoint.text	= "+" + levelInfo.StarRewardSkillPoint[0];
				this.panelInfoLabelStand2Coin.text	= "+" + levelInfo.StarRewardCoin[1].ToString();
				this.panelInfoLabelStand2SkillPoint.text	= "+" + levelInfo.StarRewardSkillPoint[1];
				this.panelInfoLabelStand3Coin.text	= "+" + levelInfo.StarRewardCoin[2].ToString();
				this.panelInfoLabelStand3SkillPoint.text	= "+" + levelInfo.StarRewardSkillPoint[2];
				
				
				// Stand captions depend on race mode: lap and overtake races caption them as ranks
				// 1 to 3, time-limit races as the three target times, and any other mode keeps the
				// captions already in the scene.
				if (levelInfo.RaceType.Id == (int)RaceManager.RACE_MODE.FAST_LAP)
				{
					this.panelInfoLabelStand1.text	= string.Format(i18n.GetString(StringDefine.POINT_RANK_AMOUNT), 1);
					this.panelInfoLabelStand2.text	= string.Format(i18n.GetString(StringDefine.POINT_RANK_AMOUNT), 2);
					this.panelInfoLabelStand3.text	= string.Format(i18n.GetString(StringDefine.POINT_RANK_AMOUNT), 3);
				}
				
				if (levelInfo.RaceType.Id == (int)RaceManager.RACE_MODE.TIME_LIMIT)
				{
					this.panelInfoLabelStand1.text	= Utils.ConvertTime2String(levelInfo.TimeLimitPassStandard[0]);
					this.panelInfoLabelStand2.text	= Utils.ConvertTime2String(levelInfo.TimeLimitPassStandard[1]);
					this.panelInfoLabelStand3.text	= Utils.ConvertTime2String(levelInfo.TimeLimitPassStandard[2]);
				}
				
				if (levelInfo.RaceType.Id == (int)RaceManager.RACE_MODE.OVERTAKE)
				{
					this.panelInfoLabelStand1.text	= string.Format(i18n.GetString(StringDefine.POINT_RANK_AMOUNT), 1);
					this.panelInfoLabelStand2.text	= string.Format(i18n.GetString(StringDefine.POINT_RANK_AMOUNT), 2);
					this.panelInfoLabelStand3.text	= string.Format(i18n.GetString(StringDefine.POINT_RANK_AMOUNT), 3);
					
					// Overtake races use only two stands, so the third is hidden after being
					// captioned.
					this.panelStand3.gameObject.SetActive(false);
				}
				
				// Once the level's skill points are obtained, the first-play reward panel is
				// swapped for a notice, and IsSkillPointObtainedByPlay picks its text.
				if (levelInfo.IsSkillPointObtained)
				{
					this.panelFirstPlayObtained.SetActive(true);
					this.panelFirstPlay.SetActive(false);
					
					if (levelInfo.IsSkillPointObtainedByPlay)
					{
						this.panelFirstPlayObtainedHint.text	= i18n.GetString(StringDefine.LOADING_SIGN_FINISH);
					}
					else
					{
						this.panelFirstPlayObtainedHint.text	= i18n.GetString(StringDefine.POINT_FIRST_PLAY);
					}
				}
				else
				{
					this.panelFirstPlayObtained.SetActive(false);
					this.panelFirstPlay.SetActive(true);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		if (this.waitForCountdown)
		{
			// Time.deltaTime is the length of the last frame, so countdown falls by real seconds.
			this.countdown	-= Time.deltaTime;
			
			// When the countdown reaches zero, the continue handler is invoked once as if tapped. It
			// must have been assigned by RefreshProgress first.
			if (this.countdown <= 0)
			{
				this.waitForCountdown	= false;
				UIEventListener.Get(this.container).onClick(null);
			}
			else
			{
				// The seconds left are truncated for display, so 9.4 reads as 9 and 0.6 reads as 0
				// until a later frame crosses zero.
				this.labelProgress.text		= i18n.GetString(StringDefine.LOADING_RESTART_HINT) + " (" + (int)countdown + ")";
			}
		}
	}
	
	public void RefreshProgress(int progress)
	{
		// Progress is printed as given, with no clamping, so 42 shows "LOADING... 42%".
		this.labelProgress.text		= "LOADING... " + progress + "%";
	}
	
	public void RefreshProgress(UIEventListener.VoidDelegate delClickToContinue)
	{
		this.tween.from			= Color.white;
		
		// The handler is stored on the container's listener, so a tap and the countdown in Update
		// both call the same delegate.
		UIEventListener.Get(this.container).onClick	= delClickToContinue;
		
		// Award-rank races that are not normal skip the prompt and continue at once, passing null
		// as the clicked object.
		if (SceneConstant.isAwardRank && !RaceManager.IsNormal)
		{
			UIEventListener.Get(this.container).onClick(null);
		}
		else
		{
			// This first hint shows the count without parentheses; Update then rewrites it as
			// "(n)" on each frame.
			this.labelProgress.text		= i18n.GetString(StringDefine.LOADING_RESTART_HINT) + " " + (int)countdown;
			this.waitForCountdown		= true;
		}
	}
}
