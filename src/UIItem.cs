/*
 * Drives one item row in the item lists, holding the Item it displays and an optional QueueTimer
 * that is passed along when the item is used. Its button handlers play a sound, then either act on
 * a single unit at once or open the shared slider overlay; the overlay calls back into a private
 * On...OverlayClick method with the chosen amount. The remaining methods switch buttons and labels
 * on or off and adjust icon size and background.
 */
using System.Collections;
using I2.Loc;
using UnityEngine;


	public class UIItem : MonoBehaviour
	{
		public UILabel 		title;
		public UILabel 		description;
		public UILabel 		amount;
		public UIButton		useButton;
		public UIButton		purchaseButton;
		public UIButton		infoButton;
		public UIButton		goToStoreButton;
		public UISprite		icon;
		public UISprite		iconBackground;
		public UILabel		specialLabel;
		public UILabel 		specialLabelBig;
		public UILabel    	itemCost;

		public UIWidget		extraItemsContainer;
		
		private Item 		m_Item;
		/// <summary>
		/// Passed to GameManager.UseItem and BuyAndUseItem along with the item, and may be null
		/// when the row is not tied to a queue.
		/// </summary>
		private QueueTimer	m_Timer;
		

		
		public int InitialHeight
		{
			get; 
			private set;
		}
		
		public Item Item
		{
			get { return m_Item; }
			set { m_Item = value; }
		}

		public QueueTimer Timer
		{
			get { return m_Timer; }
			set  { m_Timer = value; }
		}
		
		void 		Awake()
		{
			UIWidget originalWidget = GetComponent<UIWidget>();
			// Records the widget height as it is when the object wakes, before later layout
			// changes.
			InitialHeight = originalWidget.height;

		}

		public void SetUseButtonState(bool on)
		{
			if (useButton != null)
			{
				NGUITools.SetActive(useButton.gameObject, on);

			}
		}

		public void SetBuyButtonState(bool on)
		{
			if (purchaseButton != null)
			{
				NGUITools.SetActive(purchaseButton.gameObject, on);
			}
		}
		
		public void SetInfoButtonState(bool on)
		{
			if (infoButton != null)
			{
				NGUITools.SetActive(infoButton.gameObject, on);
			}
		}

		/// <summary>
		/// Switches the row between two modes: the go-to-store button is shown exactly when the
		/// info, purchase and use buttons are hidden.
		/// </summary>
		public void SetGoToStore(bool on)
		{
			if (infoButton != null)
			{
				NGUITools.SetActive(infoButton.gameObject, !on);
			}
			if (purchaseButton != null)
			{
				NGUITools.SetActive(purchaseButton.gameObject, !on);
			}
			if (useButton != null)
			{
				NGUITools.SetActive(useButton.gameObject, !on);
			}
			if (goToStoreButton != null)
			{
				NGUITools.SetActive(goToStoreButton.gameObject, on);
			}
		}
		
		
		public void UseItem()
		{
			if (m_Item is ItemSpeedUp)
			{
				SoundManager.Instance.PlaySpeedupSound();
			}
			else
			{
				SoundManager.Instance.PlayTapSound();
			}
			// The slider is only offered when several units are owned, and its maximum is the
			// owned amount; otherwise exactly one unit is used with no prompt.
			if (m_Item.CanUseMultiple && m_Item.Amount > 1)
			{
				GameManager.Instance.uiScripts.uiBuyUserItemOverlay.ShowItemSliderOverlay(m_Item, (uint) m_Item.Amount, false, OnUseOverlayClick, false, false);
			}
			else
			{
				GameManager.Instance.UseItem(m_Item, 1, m_Timer);
			}
		}

		private void OnUseOverlayClick(uint amount)
		{
			GameManager.Instance.UseItem(m_Item, amount, m_Timer);
		}

		public void BuyItem()
		{
			SoundManager.Instance.PlayStoreAccessSound();
			if (!GameManager.Instance.CheckIfEnoughGoldAvailable(m_Item.GoldCost))
			{
				return;
			}
			uint maximumItemsThatUserGold = 0;
			if (m_Item is ItemBookmark)
			{
				var bookmarkSlots = 0;
				Item userSlots = Game.Instance.Items.GetMyItems("bookmarkSlots").Find(x => x != null);
				if (userSlots != null)
					bookmarkSlots = userSlots.Amount;
				// For bookmarks the limit is the remaining capacity divided into blocks of 5,
				// minus the slot items already owned, with a floor of 0. For example, a maximum of
				// 50 and a current capacity of 20 give 6 blocks; owning 2 slot items leaves 4,
				// while owning 8 leaves 0.
				uint capacitySlots = (Game.Instance.MaxBookmarksCapacity - Game.Instance.BookmarksCapacity) / 5;
				maximumItemsThatUserGold = capacitySlots > (uint)bookmarkSlots ? capacitySlots - (uint)bookmarkSlots : 0;
			} else
			{
				// Integer division floors the value, so 1000 gold at a cost of 300 allows 3 items.
				maximumItemsThatUserGold = (uint)(Game.Instance.GoldAmount / m_Item.GoldCost);
			}

			// The third argument is true when the gold balance is below the price of one item.
			GameManager.Instance.uiScripts.uiBuyUserItemOverlay.ShowItemSliderOverlay(m_Item, maximumItemsThatUserGold, Game.Instance.GoldAmount < m_Item.GoldCost, OnBuyOverlayClick);
		}

		private void OnBuyOverlayClick(uint amount)
		{
			GameManager.Instance.BuyItem(m_Item, amount);
		}

		public void BuyAndUseItem()
		{
			if (m_Item is ItemSpeedUp)
			{
				SoundManager.Instance.PlaySpeedupSound();
			}
			else
			{
				SoundManager.Instance.PlayTapSound();
			}
			if (!GameManager.Instance.CheckIfEnoughGoldAvailable(m_Item.GoldCost))
			{
				return;
			}
			if (m_Item.CanUseMultiple)
			{
				GameManager.Instance.uiScripts.uiBuyUserItemOverlay.ShowItemSliderOverlay(m_Item, (uint)(Game.Instance.GoldAmount / m_Item.GoldCost), Game.Instance.GoldAmount < m_Item.GoldCost, OnBuyAndUseOverlayClick);
			}
			else
			{
				GameManager.Instance.BuyAndUseItem(m_Item, 1, m_Timer);
			}
		}

		private void OnBuyAndUseOverlayClick(uint amount)
		{
			GameManager.Instance.BuyAndUseItem(m_Item, amount, m_Timer);
		}
		
		public void SetIconSize(int x, int y)
		{
			// The resize is skipped while the object is inactive, because Unity cannot start
			// coroutines on an inactive object.
			if(gameObject.activeSelf)
				StartCoroutine(ISetIconSize(x, y));
		}
		
		IEnumerator ISetIconSize(int x, int y)
		{
			// The icon is resized at the end of the frame rather than at once, after the rest of
			// the frame's work has run.
			yield return new WaitForEndOfFrame();
			icon.width = x;
			icon.height = y;
		}

		public void SetSpecialLabel(string text)
		{
			if (specialLabel != null)
			{
				specialLabel.gameObject.SetActive(true);
				specialLabel.text = text;
			}
		}

		
		public void SetSpecialLabelBig(string text)
		{
			if (specialLabelBig != null)
			{
				specialLabelBig.gameObject.SetActive(true);
				specialLabelBig.text = text;
			}
		}

		public void SetIconBackgroundSpecial()
		{
			iconBackground.spriteName = "resource_special_bg";
		}

		public void SetIconBackgroundSpecial2()
		{
			iconBackground.spriteName = "resource_special_2_bg";
		}

		public void SetSmallLayout()
		{
			if (amount != null)
			{
				NGUITools.SetActive(amount.gameObject, false);
			}
		}
	}
