/*
 * Shows a picture, a title link, an optional description and an optional second link inside a
 * group box, and fades in the group box's content appearance as a hover highlight. Mouse enter and
 * leave events of the inner controls set or clear bits in insideFlags and start timerEffect. Each
 * tick moves the appearance's AlphaLevel one step toward full or faint, depending on whether any
 * bit is set, and stops the timer at either end. Clicks on the picture, table, description, group
 * box or title all go through HandleClick, which raises MainLinkClicked, while the second link
 * raises AlternateLinkClicked. ignoreClick is reset on each mouse press over the title and keeps
 * one press from raising the main event twice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BriraRa.Controls.Navigation
{
	/// <summary>
	/// Display a link section, using an image, a title and a grey description.
	/// </summary>
	[ DefaultEvent( "MainLinkClicked" ) ]
	public partial class LinksGroup : UserControl
	{
		/// <summary>
		/// Each value is a separate bit, so several controls can be recorded as holding the mouse
		/// at once; the highlight counts as "inside" while any bit is set.
		/// </summary>
		[ FlagsAttribute ]
		private enum InsideFlags
		{
			None		= 0,
			Table		= 1,
			Picture		= 2,
			Title		= 4,
			Description	= 8,
			MoreLinks	= 16,
		}


		/// <summary>
		/// Bits of the controls currently under the pointer, read by the timer tick and by the
		/// visibility reset.
		/// </summary>
		private InsideFlags insideFlags	= InsideFlags.None;
		/// <summary>
		/// Set once the title has raised the main event and cleared on the next mouse press over
		/// the title.
		/// </summary>
		private bool ignoreClick		= false;
		/// <summary>
		/// Kept apart from the label's own Visible so that AlternateLinkVisible keeps its value
		/// while the link is hidden for having empty text.
		/// </summary>
		private bool hideAlternateLink	= false;


		public LinksGroup()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Occurs when the user click on the main link (image bitmap or title).
		/// </summary>
		[ Category( "Action" ) ]
		public event EventHandler MainLinkClicked;
		/// <summary>
		/// Occurs when the user click on the alternate link.
		/// </summary>
		[ Category( "Action" ) ]
		public event EventHandler< LinkLabelLinkClickedEventArgs > AlternateLinkClicked;


		/// <summary>
		/// Set or get the text of the alternate link.
		/// </summary>
		[ Category( "Appearance" ),
		  Localizable( true ) ]
		[ DefaultValue( "" ) ]
		public string AlternateLinkText
		{
			get { return linkLabelAlternate.Text; }
			set
			{
				linkLabelAlternate.Text = value;
				// Visibility depends on both the text and hideAlternateLink, so each setter
				// recomputes it and the order in which they are set does not matter.
				UpdateAlternateLinkVisibility();
			}
		}


		/// <summary>
		/// Set or get the visibility of the alternate link.
		/// </summary>
		[ Category( "Appearance" ),
		  Localizable( false ) ]
		[ DefaultValue( true ) ]
		public bool AlternateLinkVisible
		{
			get { return !this.hideAlternateLink; }
			set
			{
				hideAlternateLink = !value;
				UpdateAlternateLinkVisibility();
			}
		}


		/// <summary>
		/// Set or get the text of the description below the title.
		/// </summary>
		[ Category( "Appearance" ),
		  Localizable( true ) ]
		[ DefaultValue( "" ) ]
		public string Description
		{
			get { return labelDescription.Text; }
			set
			{
				labelDescription.Text = value;
				// A null or empty description hides the grey label entirely instead of showing an
				// empty row.
				labelDescription.Visible = !string.IsNullOrEmpty( value );
			}
		}


		/// <summary>
		/// Set or get the hover appearance.
		/// </summary>
		[ Category( "Appearance" ) ]
		public Infragistics.Win.Appearance HoverAppearance
		{
			get { return ultraGroupBox.ContentAreaAppearance as Infragistics.Win.Appearance; }
			set { ultraGroupBox.ContentAreaAppearance = value; }
		}


		/// <summary>
		/// Set or get the image shown next to the title.
		/// </summary>
		[ Category( "Appearance" ) ]
		public Bitmap Image
		{
			get { return ultraPictureBox.Image as Bitmap; }
			set { ultraPictureBox.Image = value; }
		}


		/// <summary>
		/// Set or get the image size.
		/// </summary>
		[ Category( "Appearance" ) ]
		public Size ImageSize
		{
			get { return ultraPictureBox.Size; }
			set { ultraPictureBox.Size = value; }
		}


		/// <summary>
		/// Set or get the label used as a link to the main action (viewing a list or something).
		/// </summary>
		[ Category( "Appearance" ), Localizable( true ) ]
		public string Title
		{
			get { return linkLabelTitle.Text; }
			set { linkLabelTitle.Text = value; }
		}


		/// <summary>
		/// Set or get the color for the title.
		/// </summary>
		[ Category( "Appearance" ), DefaultValue( typeof( Color ), "Blue" ) ]
		public Color TitleColor
		{
			get { return linkLabelTitle.LinkColor; }
			set { linkLabelTitle.LinkColor = value; }
		}


		void HandleClick( object sender, EventArgs e )
		{
			// The title is marked visited only when a subscriber handled the click, so with no
			// subscriber it keeps its unvisited colour.
			if( MainLinkClicked != null )
			{
				MainLinkClicked( sender, e );

				linkLabelTitle.LinkVisited = true;
			}
		}


		void HandleMouseEnter( InsideFlags flagToAdd )
		{
			// Bits are added and removed one at a time, so moving between nested controls keeps
			// the highlight as long as any tracked control still holds the pointer.
			this.insideFlags |= flagToAdd;

			// The timer is restarted on every change; the tick chooses the direction from the
			// flags, so this call need not know whether it was an enter or a leave.
			this.timerEffect.Enabled = true;
		}


		void HandleMouseLeave( InsideFlags flagToRemove )
		{
			// Remove the specified flag from the mouse position.

			this.insideFlags &= ~flagToRemove;

			this.timerEffect.Enabled = true;
		}


		void SetGroupOpacity( short newOpacity )
		{
			// Set the AlphaLevel opacity of the group, updating on the same time
			// the appearance since setting the AlphaLevel update the Appearance too.

			this.HoverAppearance.AlphaLevel = newOpacity;
		}


		void UpdateAlternateLinkVisibility()
		{
			linkLabelAlternate.Visible = !hideAlternateLink && !string.IsNullOrEmpty( linkLabelAlternate.Text );
		}


		private void ultraPictureBox_MouseClick( object sender, MouseEventArgs e )
		{
			// Also wired to the group box's MouseClick, so a click on the box outside the table
			// raises the main event too.
			HandleClick( sender, e );
		}


		private void tableLayoutPanel_MouseEnter( object sender, EventArgs e )
		{
			HandleMouseEnter( InsideFlags.Table );
		}


		private void tableLayoutPanel_MouseLeave( object sender, EventArgs e )
		{
			HandleMouseLeave( InsideFlags.Table );
		}


		private void linkLabelTitle_MouseEnter( object sender, EventArgs e )
		{
			HandleMouseEnter( InsideFlags.Title );
		}


		private void linkLabelTitle_MouseLeave( object sender, EventArgs e )
		{
			HandleMouseLeave( InsideFlags.Title );
		}


		private void labelDescription_MouseEnter( object sender, EventArgs e )
		{
			HandleMouseEnter( InsideFlags.Description );
		}


		private void labelDescription_MouseLeave( object sender, EventArgs e )
		{
			HandleMouseLeave( InsideFlags.Description );
		}


		private void ultraPictureBox_MouseEnter( object sender, EventArgs e )
		{
			HandleMouseEnter( InsideFlags.Picture );
		}


		private void ultraPictureBox_MouseLeave( object sender, EventArgs e )
		{
			HandleMouseLeave( InsideFlags.Picture );
		}


		private void tableLayoutPanel1_MouseEnter( object sender, EventArgs e )
		{
			HandleMouseEnter( InsideFlags.Table );
		}


		private void tableLayoutPanel1_MouseLeave( object sender, EventArgs e )
		{
			HandleMouseLeave( InsideFlags.Table );
		}


		private void timerEffect_Tick( object sender, EventArgs e )
		{
			// We are inside one of our sub controls.
			// Increment effect's alpha level.

			if( this.insideFlags != InsideFlags.None )
			{
				// With steps of 51 at the 50 ms interval, the level goes from 1 to 52, 103, 154,
				// 205, then 256 clamped to 255. The fade-in therefore takes five ticks, about a
				// quarter of a second.
				short alphaLevel	= ( short )Math.Min( 255, this.HoverAppearance.AlphaLevel + 51 );

				SetGroupOpacity( alphaLevel );

				if( alphaLevel == 255 )
					this.timerEffect.Enabled = false;
			}
			else
			{
				// Decrement effect's alpha level.

				short alphaLevel	= ( short )Math.Max( 1, this.HoverAppearance.AlphaLevel - 51 );

				// Fading out mirrors the fade-in: 255, 204, 153, 102, 51, then 0 clamped to 1,
				// where the timer stops; 1 is also the resting value used on visibility changes.
				SetGroupOpacity( alphaLevel );

				if( alphaLevel == 1 )
					this.timerEffect.Enabled = false;
			}
		}


		private void tableLayoutPanel_MouseClick( object sender, MouseEventArgs e )
		{
			HandleClick( sender, e );
		}


		private void labelDescription_MouseClick( object sender, MouseEventArgs e )
		{
			HandleClick( sender, e );
		}


		private void linkLabelTitle_MouseDown( object sender, MouseEventArgs e )
		{
			// Each new press re-arms the title so the following click can raise the event once.
			this.ignoreClick = false;
		}


		private void linkLabelTitle_MouseClick( object sender, MouseEventArgs e )
		{
			// Whichever of MouseClick or LinkClicked runs first after a press raises the event and
			// sets ignoreClick, so the other one is skipped.
			if( !this.ignoreClick )
			{
				HandleClick( sender, e );
				this.ignoreClick = true;
			}
		}


		private void LinksGroup_VisibleChanged( object sender, EventArgs e )
		{
			if( this.Visible )
			{
				// Reset the alpha level.

				short alphaLevel = ( short )( this.insideFlags == InsideFlags.None ? 1 : 255 );

				// On becoming visible, the level jumps straight to 255 or 1 to match where the
				// pointer is, without a fade.
				SetGroupOpacity( alphaLevel );
			}
		}


		private void linkLabelAlternate_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
		{
			// The link's own arguments are passed through unchanged; with no subscriber nothing
			// happens.
			if( AlternateLinkClicked != null )
			{
				AlternateLinkClicked( sender, e );
			}
		}


		private void linkLabelAlternate_MouseEnter( object sender, EventArgs e )
		{
			HandleMouseEnter( InsideFlags.MoreLinks );
		}


		private void linkLabelAlternate_MouseLeave( object sender, EventArgs e )
		{
			HandleMouseLeave( InsideFlags.MoreLinks );
		}


		private void linkLabelTitle_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
		{
			// Normal links: make sure Enter key will click correctly.
			// Mnemonic links: prevent Alt+Key from clicking twice.

			if( !ignoreClick || e.Button == MouseButtons.None )
			{
				// A LinkClicked that carries no mouse button, as from the keyboard, bypasses
				// ignoreClick and always raises the event.
				HandleClick( sender, e );
				ignoreClick = true;
			}
		}
	}
}
