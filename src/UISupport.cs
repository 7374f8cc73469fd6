/*
 * Support screen offering four mail shortcuts and a list of FAQs. On enable it asks GameManager
 * for the FAQs and listens for UpdateFrequentlyAskedQuestions. The reply builds one row per
 * question under faqGrid and then unblocks the UI. Each mail button calls SendSupporttMail with a
 * localized subject and opens the native composer through the Voxel Busters sharing binding. All
 * four buttons are disabled in Start when the device has no mail service, and on disable the rows
 * are destroyed and the handler removed.
 */
using UnityEngine;
using I2.Loc;
using LitJson;
using SimpleJson;
using VoxelBusters.NativePlugins;
using VoxelBusters.NativePlugins.Sharing;

public class UISupport : MonoBehaviour {

	/// <summary>
	/// This component will be in charge of providing support to the player via mail if all fails.
	/// It will only provide tho means to send an email and questions the player might have.
	/// </summary>

	[Header("Support Buttons")]
	public UIButton paymentIssues;
	public UIButton lostAccount;
	public UIButton reportABug;
	public UIButton feedback;

	[Header("")]
	public UIWidget faqHeader;
	public UIWidget faqContent;
	public UIGrid faqGrid;
	public GameObject faqPrefab;
	public UITable faqTable;
	public UIScrollView scrollView;

	/// <summary>
	/// Rebuilt on every send, so no text carries over between mails.
	/// </summary>
	string m_emailMessage = string.Empty;

	/// <summary>
	/// One composer is reused for every mail, which is why each send sets every field again.
	/// </summary>
	MailShareComposer mailComposer = new MailShareComposer();

	void OnEnable() {
		GameManager.UpdateFrequentlyAskedQuestions += OnUpdateFrequentlyAskedQuestions;

		GameManager.Instance.GetFrequentlyAskedQuestions();
	}

	void OnDisable() {
		ClearElements();

		GameManager.UpdateFrequentlyAskedQuestions -= OnUpdateFrequentlyAskedQuestions;
	}

	/// <summary>
	/// Mail availability is checked once, in Start, not on each enable.
	/// </summary>
	void Start() {
		if(IsMailServiceAvailable()) {
			paymentIssues.isEnabled = true;
			lostAccount.isEnabled = true;
			reportABug.isEnabled = true;
			feedback.isEnabled = true;
		} else {
			paymentIssues.isEnabled = false;
			lostAccount.isEnabled = false;
			reportABug.isEnabled = false;
			feedback.isEnabled = false;
		}
	}

	// check if mail services are available.
	bool IsMailServiceAvailable() {
		return NPBinding.Sharing.IsMailServiceAvailable();
	}
	public void SendSupporttMail(string subject) {
		string[] toRecipients	= new string[] {"support@game.example"};
		
		// Replaces {PLAYER_NAME} in the localized template with the user's name and appends a
		// "---" separator line.
		m_emailMessage = ScriptLocalization.ContactPlayerMessagePredefinedText.Replace("{PLAYER_NAME}", Game.Instance.User.Name) + "\n---\n";
		
		mailComposer.Body			= m_emailMessage;
		mailComposer.Subject		= subject;
		mailComposer.IsHTMLBody		= false;
		mailComposer.ToRecipients	= toRecipients;
		// CC and BCC are set to null on every send, so values from an earlier mail on the shared
		// composer cannot carry over.
		mailComposer.CCRecipients	= null;
		mailComposer.BCCRecipients	= null;
		
		NPBinding.Sharing.ShowView(mailComposer, FinishedSharing);
	}

	public void SendPaymentsMail() {
		SendSupporttMail(ScriptLocalization.ContactPaymentIssuesButton);
	}

	public void SendLostAccountMail() {
		SendSupporttMail(ScriptLocalization.ContactLostAccountButton);
	}

	public void SendReportABugMail() {
		SendSupporttMail(ScriptLocalization.ContactReportBugButton);
	}

	public void SendFeedbackMail() {
		SendSupporttMail(ScriptLocalization.ContactFeedbackButton);
	}

	private void FinishedSharing(eShareResult result) {
	}

	/// <summary>
	/// An empty array hides the FAQ header and content. In both branches UnBlockUI runs at the end.
	/// </summary>
	void OnUpdateFrequentlyAskedQuestions(JSONArray faqArray) {
		if(faqArray.Count > 0) {
			NGUITools.SetActive(faqHeader.gameObject, true);
			NGUITools.SetActive(faqContent.gameObject, true);

			foreach(JSONNode obj in faqArray) {
				string question = ConvertJson.ToString(obj.GetValue("question"));
				string answer 	= ConvertJson.ToString(obj.GetValue("answer"));

				GameObject qAQ 	= NGUITools.AddChild(faqGrid.gameObject, faqPrefab);
				UIWidget widget = qAQ.GetComponent<UIWidget>();

				widget.leftAnchor.target 	= scrollView.transform;
				// Rows are inset 20 units from each side of the scroll view, and
				// ResetAndUpdateAnchors applies this before Set fills in the text.
				widget.leftAnchor.absolute 	= 20;
				widget.rightAnchor.target 	= scrollView.transform;
				widget.rightAnchor.absolute = -20;
				widget.ResetAndUpdateAnchors();
				qAQ.GetComponent<UIFrequentlyAskedQuestion>().Set(question, answer);
			}

			// The grid positions its rows before the table is repositioned.
			faqGrid.Reposition();
			faqTable.Reposition();
		} else {
			NGUITools.SetActive(faqHeader.gameObject, false);
			NGUITools.SetActive(faqContent.gameObject, false);
		}

		GameManager.Instance.UnBlockUI();
	}

	private void ClearElements() {
		// Skipped while GameManager.isShuttingDown is set; otherwise every FAQ row is destroyed,
		// so the next enable builds from a new reply.
		if(!GameManager.isShuttingDown) {
			while(faqGrid.transform.childCount > 0)
				NGUITools.Destroy(faqGrid.transform.GetChild(0).gameObject);
		}
	}
}
