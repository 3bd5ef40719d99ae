/*
 * Builds a table of user-facing strings for the device's system language and returns them by key.
 * LoadLanguage reads Application.systemLanguage, creates a fresh dictionary and fills it from one
 * of three hard-coded branches. It therefore has to run before the first Get call. Get is a plain
 * indexer over that shared static dictionary, so the English-like key text works only as an
 * identifier and is not what the user sees. Many values contain numbered placeholders such as {0},
 * so the returned string is often a template rather than finished text.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public static class LanguagePack
{
	/// <summary>
	/// The one table that every Get call reads. It stays null until LoadLanguage runs. Each
	/// LoadLanguage call replaces it with a new dictionary instead of adding to the old one, so a
	/// key set by an earlier call does not survive a later call that lacks it.
	/// </summary>
	private static Dictionary<string, string> pub_txt;

	/// <summary>
	/// Looks a key up with the dictionary indexer, with no fallback to the key text or to English.
	/// A key that no branch defines throws KeyNotFoundException, and a call before LoadLanguage
	/// throws NullReferenceException. Keys are case-sensitive and must match exactly: on an English
	/// device "Th Stage" returns "Stage {0}", while "th stage" throws.
	/// </summary>
	public static string Get(string str)
	{
		return pub_txt[str];
	}

	/// <summary>
	/// Picks one branch from Application.systemLanguage and writes all of that branch's entries
	/// into a new table. The language is read only while this method runs, so a change of device
	/// language takes effect only when it runs again. Entries are set through the indexer rather
	/// than Add, so a key written twice in one branch keeps its last value instead of throwing.
	/// </summary>
	public static void LoadLanguage()
	{
		// Logs to the Unity console on every call, so repeated reloads show up in the log.
		Debug.Log("LoadLanguage!");

		// The new dictionary is created before any branch runs, so each branch starts from an
		// empty table and the result never mixes languages from two calls.
		pub_txt = new Dictionary<string, string>();
		// Korean and the Chinese enum values pick a translated set. Every other SystemLanguage
		// value falls through to the English set at the end.
		if(Application.systemLanguage == SystemLanguage.Korean)
		{
			// Each branch must define the same keys as the other two. If one branch lacks a key,
			// Get throws only for users whose device language selects that branch, which testing
			// on a single device will not reveal.
			pub_txt["Success Rate"] = "정답비율";
			pub_txt["B"] = "흑";
			pub_txt["W"] = "백";
			pub_txt["To Move"] = "둘 차례";
			// Placeholder numbers, not word order, tie a value to its arguments, so a translation
			// can put {0} anywhere. With 7 this value formats as "7번 문제", while the English
			// "Problem {0}" gives "Problem 7".
			pub_txt["Th Problem"] = "{0}번 문제";
			pub_txt["About"] = "도움말";
			pub_txt["Easy Problems"] = "초급 문제";
			pub_txt["Medium Problems"] = "중급 문제";
			pub_txt["Hard Problems"] = "고급 문제";
			pub_txt["Contact"] = "문의 및 버그 리포트";
			pub_txt["Ladder Game"] = "래더 게임";
			pub_txt["Ranking"] = "순위";
			pub_txt["Th Stage"] = "{0} 단계";
			pub_txt["Do you want to restart ladder game"] = "래더 게임을 다시 시작할까요?";
			// Takes two arguments in the order {0} then {1}; with 3 and 5 the English value gives
			// "The current stage: 3-5". Formatting a two-placeholder value with only one argument
			// makes string.Format throw FormatException, so every translation of a key must keep
			// the same placeholder numbers.
			pub_txt["Current Ladder Record"] = "현재 기록: {0}-{1}단계";
			pub_txt["Yes Restart"] = "예, 다시 시작하겠습니다.";
			pub_txt["Cancel"] = "취소";
			pub_txt["Ladder game is finished"] = "래더 게임이 끝났습니다.";
			// The trailing newline is part of the value, so text appended after it starts on a new
			// line. The same holds for every other value here that ends in \n.
			pub_txt["Your Record"] = "최종 기록: {0}-{1}단계\n";
			pub_txt["OK"] = "확인";
			// This text is identical to "Ladder game is finished" above, but the English branch
			// gives the two keys different wording, so neither key can stand in for the other.
			pub_txt["Ladder Game Clear"] = "래더 게임이 끝났습니다.";
			pub_txt["All Clear"] = "축하합니다. 최종 단계까지 모든 문제를 풀었습니다.\n";
			pub_txt["Click OK Button"] = "확인 버튼을 누르면 게임을 다시 시작합니다.";
			
			// Link entries hold complete URLs that Get returns unchanged, so a caller receives a
			// ready address and builds no path of its own.
			pub_txt["Android App"] = "안드로이드 앱";
			pub_txt["Android App Name"] = "바둑 묘수닷컴";
			pub_txt["Android App Link"] = "https://play.google.com/store/apps/details?id=com.example.tsumego&hl=ko";
			pub_txt["Country"] = "국가";
			pub_txt["Please Select Country"] = "국가를 선택해주세요.";
			pub_txt["South Korea"] = "대한민국";
			pub_txt["Sign Up"] = "회원 가입";
			pub_txt["Username"] = "아이디";
			pub_txt["Email"] = "이메일";
			pub_txt["Password"] = "비밀번호";
			pub_txt["Password Confirmation"] = "비밀번호 재확인";
			// The Required and Invalid entries are message text only. Nothing in this class
			// inspects usernames, emails or passwords or decides which message applies.
			pub_txt["Username Required"] = "아이디를 입력해주세요.";
			pub_txt["Email Required"] = "이메일을 입력해주세요.";
			pub_txt["Password Required"] = "비밀번호를 입력해주세요.";
			pub_txt["Username Invalid"] = "이미 사용중인 아이디입니다.";
			pub_txt["Email Invalid"] = "이미 사용중인 이메일입니다.";
			pub_txt["Password Invalid"] = "비밀번호를 재확인해주세요.";
			pub_txt["Sign In"] = "로그인";
			pub_txt["Random"] = "랜덤";
			
			pub_txt["Invalid username or password"] = "아이디 또는 비밀번호를 잘못 입력하셨습니다.";
			pub_txt["Sign Out"] = "로그아웃";
			pub_txt["Settings"] = "설정";
			pub_txt["Submit Profile"] = "수정";
			pub_txt["Rank"] = "순위";
			pub_txt["Stage"] = "단계";
			pub_txt["Ladder Rank"] = "래더 순위";
			pub_txt["Press OK button"] = "확인 버튼을 누르면 게임을 다시 시작합니다.\n";
			pub_txt["Please sign in"] = "기록을 등록하려면 로그인해주세요.\n";
			
			pub_txt["Problem Set"] = "문제 모음";
			pub_txt["Number"] = "번호";
			pub_txt["Attempts"] = "시도";
			
			pub_txt["My Stat"] = "내 기록";
			pub_txt["Contest"] = "사활 대회";
			pub_txt["Problem Set Ranking"] = "문제 모음 순위";
			pub_txt["Sahwalcom"] = "묘수닷컴";
			pub_txt["Contest Name"] = "대회 이름";
			pub_txt["Start"] = "시작";
			pub_txt["Duration"] = "제한 시간";
			// Korean units follow the number with no space, while the English branch stores " min"
			// with a leading space. Appending either value to 30 therefore gives "30분" or "30 min"
			// without the caller adding a separator.
			pub_txt["Minutes"] = "분";
			pub_txt["Standing"] = "순위표";
			pub_txt["Current Standings"] = "진행 중";
			pub_txt["Final Standings"] = "최종 결과";
			pub_txt["Before Start"] = "시작 전";
			pub_txt["Do you want to enter"] = "{0}에 참가하시겠습니까?";
			pub_txt["Enter the contest"] = "대회 참가하기";
			pub_txt["Yes Enter"] = "네, 참가하겠습니다.";
			pub_txt["No"] = "아니오.";
			pub_txt["When you enter the contest"] = "대회에 참가하면 순위표에 아이디가 기록됩니다.";
			pub_txt["The contest is over"] = "대회가 종료되었습니다.";
			// The short "is over" and "has not started yet" values are sentence endings without a
			// subject, unlike the full sentences above them. They read correctly only after a
			// subject supplied by other text.
			pub_txt["is over"] = "종료되었습니다.";
			pub_txt["The contest has not started yet"] = "대회 시작 전입니다.";
			pub_txt["has not started yet"] = "시작되지 않았습니다.";
			
			pub_txt["Seconds"] = "초";
			// The {0} and {1} placeholders sit side by side with no separator, so any space
			// between them must come from the argument values themselves.
			pub_txt["The contest will start min sec"] = "{0}{1} {2}분 {3}초 후에 시작됩니다.";
			pub_txt["The contest will start sec"] = "{0}{1} {2}초 후에 시작됩니다.";
			// This value equals "Contest Record Result", a newline and "Contest Record Standings"
			// joined together, so the combined and split forms show the same record with the same
			// four placeholders.
			pub_txt["Contest Record"] = "- 대회 결과 -\n◯ x {0} / ❤ x {1} / {2}분 / {3}단계\n";
			pub_txt["Contest Record Result"] = "- 대회 결과 -";
			pub_txt["Contest Record Standings"] = "◯ x {0} / ❤ x {1} / {2}분 / {3}단계\n";
			pub_txt["Score"] = "점수";
			pub_txt["Contest Standings"] = "대회 순위";
			pub_txt["Contest Game Clear"] = "대회를 끝마쳤습니다.";
			pub_txt["You finished the contest"] = "대회를 끝마쳤습니다.";
			
			pub_txt["Reenter the contest"] = "대회 다시 참가하기";
			pub_txt["When you reenter"] = "튜토리얼 대회에서는 기록을 삭제하고 처음부터 다시 시작할 수 있습니다.";
			pub_txt["Do you want to reenter"] = "{0}에서의 기록을 삭제하고 처음부터 다시 시작하시겠습니까?";
			pub_txt["Yes Reenter"] = "네. 다시 하겠습니다.";
			
			pub_txt["You Opened New Window"] = "새로운 페이지를 열었습니다.";
			pub_txt["You Cannot use this window"] = "이 페이지는 더 이상 이용할 수 없습니다.";
			pub_txt["NM Stage"] = "{0} 단계 (총 {1}단계)";
			pub_txt["Harder Than Easy"] = "중급 이상";
			// The limits of 16 and 64 characters exist here only as text and are enforced nowhere
			// in this class. If the real limits change, all three branches need their Too Long
			// messages updated.
			pub_txt["Username Too Long"] = "아이디는 16글자 이하만 가능합니다.";
			pub_txt["Password Too Long"] = "비밀번호는 64글자 이하만 가능합니다.";
			pub_txt["Need Update"] = "앱을 최신 버전으로 업데이트해야 대회에 참가할 수 있습니다.";
			
			pub_txt["My Profile"] = "내 프로필";
			pub_txt["User Profile"] = "유저 프로필";
			// Ordinal suffixes are split into four keys so the English branch can use st, nd, rd
			// and th, while this branch maps all four to the same word. None of them holds a
			// placeholder, so the rank number itself must come from elsewhere.
			pub_txt["St Place"] = "위";
			pub_txt["Nd Place"] = "위";
			pub_txt["Rd Place"] = "위";
			pub_txt["Th Place"] = "위";
			pub_txt["Not Ranked"] = "등수 없음";
			pub_txt["Solved Problems"] = "푼 문제";
			
			pub_txt["iOS App"] = "iOS 앱";
			pub_txt["iOS App Name"] = "바둑 묘수닷컴";
			pub_txt["iOS App Link"] = "https://itunes.apple.com/kr/app/example-tsumego/id000000000?mt=8";
			pub_txt["Twitter"] = "트위터";
			pub_txt["Twitter Link"] = "https://twitter.com/example_tsumego";
			pub_txt["Twitter Name"] = "twitter.com/example_tsumego";
			
			pub_txt["Rating"] = "레이팅";
			pub_txt["Contest Ranking"] = "대회 순위";
			pub_txt["Contest Rating"] = "대회 레이팅";
			pub_txt["Contests"] = "참가한 대회 수";
			pub_txt["Not Rated"] = "레이팅 없음";
			pub_txt["Purchase"] = "상품 구매";
			pub_txt["Purchase Completed"] = "상품 구매가 완료되었습니다.";
			
			// Difficulty names appear both alone, as Easy, Medium and Hard, and inside the Solved
			// messages. Rewording one of them means checking the related keys in the same branch.
			pub_txt["Today Set"] = "오늘의 문제";
			pub_txt["Tomorrow Set"] = "내일의 문제";
			pub_txt["Easy"] = "초급";
			pub_txt["Medium"] = "중급";
			pub_txt["Hard"] = "고급";
			pub_txt["DailyDorrilor"] = "하루 바둑 한 문제";
			pub_txt["Produced By"] = "묘수닷컴(tsumego.example) 제공";
			pub_txt["Time Left"] = "남은 시간";
			pub_txt["Solved"] = "풀었음!";
			pub_txt["Solved Easy"] = "오늘의 초급 문제를 풀었습니다.";
			pub_txt["Solved Medium"] = "오늘의 중급 문제를 풀었습니다.";
			pub_txt["Solved Hard"] = "오늘의 고급 문제를 풀었습니다.";
			pub_txt["Disconnected"] = "서버 연결이 끊어졌습니다.";
			pub_txt["DailyDorrilor About 1"] = "24시간동안 오늘의 문제를 푸세요.";
			pub_txt["DailyDorrilor About 2"] = "화면을 터치해서 십자 표시를 끌어다 놓으면, 돌이 놓입니다.";
			pub_txt["DailyDorrilor About 3"] = "패가 나면 실패입니다. 빅이 나면 흑은 실패, 백은 성공입니다.";
			pub_txt["DailyDorrilor About 4"] = "문제를 풀며 녹색 동그라미를 채우는 동안, 인공지능의 응수가 계속 바뀔 것입니다.";
			pub_txt["DailyDorrilor About 5"] = string.Empty;
		}
		else if(Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
		{
			// Devices report Simplified or Traditional Chinese, older engines plain Chinese. Some
			// entries below hold English text, and they still count toward the required key set.
			pub_txt["Success Rate"] = "成功率";
			pub_txt["B"] = "黑";
			pub_txt["W"] = "白";
			pub_txt["To Move"] = "落子";
			pub_txt["Th Problem"] = "第{0}题";
			pub_txt["About"] = "帮助";
			pub_txt["Easy Problems"] = "初级题";
			pub_txt["Medium Problems"] = "中级题";
			pub_txt["Hard Problems"] = "高级题";
			pub_txt["Contact"] = "反馈";
			pub_txt["Ladder Game"] = "排名赛";
			pub_txt["Ranking"] = "排行";
			pub_txt["Th Stage"] = "第{0}关";
			pub_txt["Do you want to restart ladder game"] = "确认要开始排名赛吗？";
			pub_txt["Current Ladder Record"] = "当前记录为{0}-{1}关";
			pub_txt["Yes Restart"] = "是的，我要重新开局。";
			pub_txt["Cancel"] = "取消";
			pub_txt["Ladder game is finished"] = "排名赛已结束。";
			pub_txt["Your Record"] = "最终成绩为{0}-{1}关\n";
			pub_txt["OK"] = "确认";
			pub_txt["Ladder Game Clear"] = "排名赛已结束。";
			pub_txt["All Clear"] = "恭喜您，通关了。\n";
			pub_txt["Click OK Button"] = "点击确认，重新开始游戏。";
			
			pub_txt["Android App"] = "安卓软件";
			pub_txt["Android App Name"] = "死活围棋";
			pub_txt["Android App Link"] = "https://play.google.com/store/apps/details?id=com.example.tsumego";
			pub_txt["Country"] = "国家";
			pub_txt["Please Select Country"] = "请选择国家。";
			pub_txt["South Korea"] = "South Korea";
			pub_txt["Sign Up"] = "加入会员";
			pub_txt["Username"] = "账户名";
			pub_txt["Email"] = "电子邮箱";
			pub_txt["Password"] = "密码";
			pub_txt["Password Confirmation"] = "请重新输入密码";
			pub_txt["Username Required"] = "请输入用户名。";
			pub_txt["Email Required"] = "请输入电子邮箱。";
			pub_txt["Password Required"] = "请输入密码。";
			pub_txt["Username Invalid"] = "该用户名已被占用。";
			pub_txt["Email Invalid"] = "该电子邮箱已被占用。";
			pub_txt["Password Invalid"] = "密码不正确。";
			pub_txt["Sign In"] = "登录";
			pub_txt["Random"] = "随机";
			
			pub_txt["Invalid username or password"] = "请重新确认用户名和密码。";
			pub_txt["Sign Out"] = "退出";
			pub_txt["Settings"] = "设置";
			pub_txt["Submit Profile"] = "修改";
			pub_txt["Rank"] = "排名";
			pub_txt["Stage"] = "阶段";
			pub_txt["Ladder Rank"] = "赛季排名";
			pub_txt["Press OK button"] = "点击确认，重新开始游戏。\n";
			pub_txt["Please sign in"] = "登录后才能保存记录。\n";
			
			pub_txt["Problem Set"] = "习题";
			pub_txt["Number"] = "号";
			pub_txt["Attempts"] = "挑战";
			
			pub_txt["My Stat"] = "我的记录";
			pub_txt["Contest"] = "死活大会";
			pub_txt["Problem Set Ranking"] = "习题集";
			pub_txt["Sahwalcom"] = "死活围棋";
			pub_txt["Contest Name"] = "大会名称";
			pub_txt["Start"] = "开局";
			pub_txt["Duration"] = "规定时间";
			pub_txt["Minutes"] = "分";
			pub_txt["Standing"] = "排名表";
			pub_txt["Current Standings"] = "正在进行当中";
			pub_txt["Final Standings"] = "最终结果";
			pub_txt["Before Start"] = "预备阶段";
			pub_txt["Do you want to enter"] = "您确认要参加{0}吗？";
			pub_txt["Enter the contest"] = "参加大会";
			pub_txt["Yes Enter"] = "是的，我要参加。";
			pub_txt["No"] = "不参加。";
			pub_txt["When you enter the contest"] = "参加大会后，您的用户名将记录到排名表上。";
			pub_txt["The contest is over"] = "大会结束。";
			pub_txt["is over"] = "结束。";
			pub_txt["The contest has not started yet"] = "大会还没有举行。";
			pub_txt["has not started yet"] = "还没有举行。";
			
			pub_txt["Seconds"] = "秒";
			// Uses the same four-placeholder layout as the Korean and English values, with {0}{1}
			// at the start and the seconds last, so the same four arguments work in every
			// language.
			pub_txt["The contest will start min sec"] = "将于{0}{1} {2}分 {3}秒后正式开始。";
			pub_txt["The contest will start sec"] = "将于{0}{1} {2}秒后正式开始。";
			pub_txt["Contest Record"] = "- 大会结果 -\n◯ x {0} / ❤ x {1} / {2}分 / {3}关（阶段）\n";
			pub_txt["Contest Record Result"] = "- 大会结果 -";
			pub_txt["Contest Record Standings"] = "◯ x {0} / ❤ x {1} / {2}分/ {3}关（阶段）\n";
			pub_txt["Score"] = "分数";
			pub_txt["Contest Standings"] = "大会排名";
			pub_txt["Contest Game Clear"] = "大会结束。";
			pub_txt["You finished the contest"] = "您参加的大会结束了。";
			
			pub_txt["Reenter the contest"] = "重新参加大会";
			pub_txt["When you reenter"] = "在入门大会上，可以删除当前记录，重新进行比赛。";
			pub_txt["Do you want to reenter"] = "您确认要删除{0}的记录，重新开始吗？";
			pub_txt["Yes Reenter"] = "是的，我要重新开始。";
			
			pub_txt["You Opened New Window"] = "您打开了新的页面。";
			pub_txt["You Cannot use this window"] = "当前页面不可用。";
			pub_txt["NM Stage"] = "{0} 阶段 (共 {1} 阶段)";
			pub_txt["Harder Than Easy"] = "中级以上难度";
			pub_txt["Username Too Long"] = "Username must not exceed 16 letters.";
			pub_txt["Password Too Long"] = "Password must not exceed 64 letters.";
			pub_txt["Need Update"] = "Please update to the latest version to enter the contest.";
			
			pub_txt["My Profile"] = "My Profile";
			pub_txt["User Profile"] = "User Profile";
			pub_txt["St Place"] = "st Place";
			pub_txt["Nd Place"] = "nd Place";
			pub_txt["Rd Place"] = "rd Place";
			pub_txt["Th Place"] = "th Place";
			pub_txt["Not Ranked"] = "Not Ranked";
			pub_txt["Solved Problems"] = "Solved Problems";
			
			pub_txt["iOS App"] = "iOS App";
			pub_txt["iOS App Name"] = "Baduk Go Dorrilor Tsumego Weiqi";
			pub_txt["iOS App Link"] = "https://itunes.apple.com/us/app/example-tsumego/id000000000";
			pub_txt["Twitter"] = "Twitter";
			pub_txt["Twitter Link"] = "https://twitter.com/example_tsumego";
			pub_txt["Twitter Name"] = "twitter.com/example_tsumego";
			
			pub_txt["Rating"] = "Rating";
			pub_txt["Contest Ranking"] = "Contest Ranking";
			pub_txt["Contest Rating"] = "Contest Rating";
			pub_txt["Contests"] = "Contests";
			pub_txt["Not Rated"] = "Not Rated";
			pub_txt["Purchase"] = "Purchase";
			pub_txt["Purchase Completed"] = "Your purchase is completed.";
			
			pub_txt["Today Set"] = "Today's set";
			pub_txt["Tomorrow Set"] = "Tomorrow's set";
			pub_txt["Easy"] = "Easy";
			pub_txt["Medium"] = "Medium";
			pub_txt["Hard"] = "Hard";
			pub_txt["DailyDorrilor"] = "Daily Baduk Go Weiqi Problem";
			pub_txt["Produced By"] = "Produced by tsumego.example";
			pub_txt["Time Left"] = "Time Left";
			pub_txt["Solved"] = "Solved!";
			pub_txt["Solved Easy"] = "You solved the easy problem.";
			pub_txt["Solved Medium"] = "You solved the medium problem.";
			pub_txt["Solved Hard"] = "You solved the hard problem.";
			pub_txt["Disconnected"] = "Cannot connect to the server.";
			pub_txt["DailyDorrilor About 1"] = "Solve today’s set for 24 hours.";
			pub_txt["DailyDorrilor About 2"] = "You can place a stone by dragging and dropping on the board.";
			pub_txt["DailyDorrilor About 3"] = "You lose if you make the ko. Black loses and White wins if you make the seki.";
			pub_txt["DailyDorrilor About 4"] = "AI’s moves will change while solving the problem and filling the green circles.";
			pub_txt["DailyDorrilor About 5"] = string.Empty;
		}
		else
		{
			pub_txt["Success Rate"] = "SuccessRate";
			pub_txt["B"] = "B";
			pub_txt["W"] = "W";
			pub_txt["To Move"] = "To Move";
			pub_txt["Th Problem"] = "Problem {0}";
			pub_txt["About"] = "About";
			pub_txt["Easy Problems"] = "Easy Problems";
			pub_txt["Medium Problems"] = "Medium Problems";
			pub_txt["Hard Problems"] = "Hard Problems";
			pub_txt["Contact"] = "Contact";
			pub_txt["Ladder Game"] = "Ladder Game";
			pub_txt["Ranking"] = "Ranking";
			pub_txt["Th Stage"] = "Stage {0}";
			pub_txt["Do you want to restart ladder game"] = "Do you want to restart Ladder game?";
			pub_txt["Current Ladder Record"] = "The current stage: {0}-{1}";
			pub_txt["Yes Restart"] = "Yes. I want to restart Ladder game.";
			pub_txt["Cancel"] = "Cancel";
			pub_txt["Ladder game is finished"] = "Ladder game is over.";
			pub_txt["Your Record"] = "The final result: Stage {0}-{1}\n";
			pub_txt["OK"] = "OK";
			pub_txt["Ladder Game Clear"] = "Ladder game is finished.";
			pub_txt["All Clear"] = "Congratulations. You cleared all stages.\n";
			pub_txt["Click OK Button"] = "When you press OK button, you are going back to the first stage.";
			
			pub_txt["Android App"] = "Android App";
			pub_txt["Android App Name"] = "Baduk Go Dorrilor Tsumego Weiqi";
			pub_txt["Android App Link"] = "https://play.google.com/store/apps/details?id=com.example.tsumego";
			// Entries are written in a different order here than in the other branches. Order has
			// no effect because each value is reached only by key.
			pub_txt["Please Select Country"] = "Please select your country.";
			pub_txt["South Korea"] = "South Korea";
			pub_txt["Sign Up"] = "Sign Up";
			pub_txt["Username"] = "Username";
			pub_txt["Email"] = "Email";
			pub_txt["Country"] = "Country";
			pub_txt["Password"] = "Password";
			pub_txt["Password Confirmation"] = "Password Confirmation";
			pub_txt["Username Required"] = "Username is required.";
			pub_txt["Email Required"] = "Email is required.";
			pub_txt["Password Required"] = "Password and Confirmation are required.";
			pub_txt["Username Invalid"] = "Username already exists or is invalid.";
			pub_txt["Email Invalid"] = "Email already in use.";
			pub_txt["Password Invalid"] = "Password confirmation different from Password";
			pub_txt["Sign In"] = "Sign In";
			pub_txt["Random"] = "Random";
			
			pub_txt["Invalid username or password"] = "Invalid username or password";
			pub_txt["Sign Out"] = "Sign Out";
			pub_txt["Settings"] = "Settings";
			pub_txt["Submit Profile"] = "Submit";
			pub_txt["Rank"] = "Rank";
			pub_txt["Stage"] = "Stage";
			pub_txt["Ladder Rank"] = "Ladder Ranking";
			pub_txt["Press OK button"] = "When you press OK button, you are going back to the first stage.\n";
			pub_txt["Please sign in"] = "Please sign in to submit this result.\n";
			
			pub_txt["Problem Set"] = "Problem Set";
			pub_txt["Number"] = "#";
			pub_txt["Attempts"] = "Attempts";
			
			pub_txt["My Stat"] = "Achievement";
			pub_txt["Contest"] = "Contest";
			pub_txt["Problem Set Ranking"] = "Problem Set Ranking";
			pub_txt["Sahwalcom"] = "tsumego.example";
			pub_txt["Contest Name"] = "Name";
			pub_txt["Start"] = "Start";
			pub_txt["Duration"] = "Duration";
			pub_txt["Minutes"] = " min";
			pub_txt["Standing"] = "Standings";
			pub_txt["Current Standings"] = "Current Standings";
			pub_txt["Final Standings"] = "Final Standings";
			pub_txt["Before Start"] = "Before Start";
			// The single argument is inserted into the question: with "Spring Cup" this value
			// reads "Do you want to enter Spring Cup?". The Korean and Chinese values place {0}
			// elsewhere in the sentence.
			pub_txt["Do you want to enter"] = "Do you want to enter {0}?";
			pub_txt["Enter the contest"] = "Enter the contest";
			pub_txt["Yes Enter"] = "Yes. I want to enter the contest.";
			pub_txt["No"] = "No.";
			pub_txt["When you enter the contest"] = "Your username will appear on the standings if you enter the contest.";
			pub_txt["The contest is over"] = "The contest is over.";
			pub_txt["is over"] = "is over.";
			pub_txt["The contest has not started yet"] = "The contest has not started yet.";
			pub_txt["has not started yet"] = "has not started yet.";
			
			// As with " min", the leading space lets a number be followed directly by the unit, so
			// 45 followed by this value gives "45 sec".
			pub_txt["Seconds"] = " sec";
			// With "A", "B", 2 and 30 this value gives "AB will start after 2 minutes and 30
			// seconds.", which shows that the first two arguments are joined without a space.
			pub_txt["The contest will start min sec"] = "{0}{1} will start after {2} minutes and {3} seconds.";
			pub_txt["The contest will start sec"] = "{0}{1} will start after {2} seconds.";
			pub_txt["Contest Record"] = "- The final result -\n◯ x {0} / ❤ x {1} / {2} min / Stage {3}\n";
			pub_txt["Contest Record Result"] = "- The final result -";
			// With 12, 3, 45 and 7 this value gives "◯ x 12 / ❤ x 3 / 45 min / Stage 7" followed
			// by a newline.
			pub_txt["Contest Record Standings"] = "◯ x {0} / ❤ x {1} / {2} min / Stage {3}\n";
			pub_txt["Score"] = "Score";
			pub_txt["Contest Standings"] = "Contest Standings";
			pub_txt["Contest Game Clear"] = "You've finished all problems.";
			pub_txt["You finished the contest"] = "You've finished the contest.";
			
			pub_txt["Reenter the contest"] = "Reenter the contest";
			pub_txt["When you reenter"] = "This is a tutorial contest, so you can reset your result and reenter the contest.";
			pub_txt["Do you want to reenter"] = "Do you want to reset your result and reenter {0}?";
			pub_txt["Yes Reenter"] = "Yes. I want to reenter the contest.";
			
			pub_txt["You Opened New Window"] = "You've opened a new page.";
			pub_txt["You Cannot use this window"] = "You cannot use this page anymore.";
			// With 3 and 10 this value gives "Stage 3 (10 Stages)". The Korean and Chinese values
			// take the same two arguments in the same order.
			pub_txt["NM Stage"] = "Stage {0} ({1} Stages)";
			pub_txt["Harder Than Easy"] = "Harder Than Easy";
			pub_txt["Username Too Long"] = "Username must not exceed 16 letters.";
			pub_txt["Password Too Long"] = "Password must not exceed 64 letters.";
			pub_txt["Need Update"] = "Please update to the latest version to enter the contest.";
			
			pub_txt["My Profile"] = "My Profile";
			pub_txt["User Profile"] = "User Profile";
			// These values begin with the suffix and no space, so rank 2 followed by the "Nd
			// Place" value gives "2nd Place".
			pub_txt["St Place"] = "st Place";
			pub_txt["Nd Place"] = "nd Place";
			pub_txt["Rd Place"] = "rd Place";
			pub_txt["Th Place"] = "th Place";
			pub_txt["Not Ranked"] = "Not Ranked";
			pub_txt["Solved Problems"] = "Solved Problems";
			
			pub_txt["iOS App"] = "iOS App";
			pub_txt["iOS App Name"] = "Baduk Go Dorrilor Tsumego Weiqi";
			pub_txt["iOS App Link"] = "https://itunes.apple.com/us/app/example-tsumego/id000000000";
			pub_txt["Twitter"] = "Twitter";
			pub_txt["Twitter Link"] = "https://twitter.com/example_tsumego";
			pub_txt["Twitter Name"] = "twitter.com/example_tsumego";
			
			pub_txt["Rating"] = "Rating";
			pub_txt["Contest Ranking"] = "Contest Ranking";
			pub_txt["Contest Rating"] = "Contest Rating";
			pub_txt["Contests"] = "Contests";
			pub_txt["Not Rated"] = "Not Rated";
			pub_txt["Purchase"] = "Purchase";
			pub_txt["Purchase Completed"] = "Your purchase is completed.";
			
			pub_txt["Today Set"] = "Today's set";
			pub_txt["Tomorrow Set"] = "Tomorrow's set";
			pub_txt["Easy"] = "Easy";
			pub_txt["Medium"] = "Medium";
			pub_txt["Hard"] = "Hard";
			pub_txt["DailyDorrilor"] = "Daily Baduk Go Weiqi Problem";
			pub_txt["Produced By"] = "Produced by tsumego.example";
			pub_txt["Time Left"] = "Time Left";
			pub_txt["Solved"] = "Solved!";
			pub_txt["Solved Easy"] = "You solved the easy problem.";
			pub_txt["Solved Medium"] = "You solved the medium problem.";
			pub_txt["Solved Hard"] = "You solved the hard problem.";
			pub_txt["Disconnected"] = "Cannot connect to the server.";
			// Help text is split into numbered keys 1 through 5, and all three branches define all
			// five, so a lookup by any of those numbers resolves.
			pub_txt["DailyDorrilor About 1"] = "Solve today’s set for 24 hours.";
			pub_txt["DailyDorrilor About 2"] = "You can place a stone by dragging and dropping on the board.";
			pub_txt["DailyDorrilor About 3"] = "You lose if you make the ko. Black loses and White wins if you make the seki.";
			pub_txt["DailyDorrilor About 4"] = "AI’s moves will change while solving the problem and filling the green circles.";
			pub_txt["DailyDorrilor About 5"] = string.Empty;
		}
	}
}
