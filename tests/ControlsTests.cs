using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Xunit;

using TaskbarDockUI.Settings.Controls;

namespace TaskbarDockUI.Settings.Tests
{
    public class HeaderLabel1Tests
    {
        readonly Form Form = new Form();
        readonly Panel Inner = new Panel();

        public HeaderLabel1Tests()
        {
            Form.Controls.Add(Inner);
        }

        HeaderLabel1 Label(string name, Control parent = null)
        {
            HeaderLabel1 label = new HeaderLabel1 { Name = name, Text = name, Size = new Size(80, 20) };
            (parent ?? Form).Controls.Add(label);
            return label;
        }

        [Fact]
        public void SelectingOneUnselectsTheOthersInAnyContainerAndRaisesItsEvents()
        {
            HeaderLabel1 first = Label("First");
            HeaderLabel1 second = Label("Second", Inner);
            List<string> events = new List<string>();
            first.LinkSelected += delegate { events.Add("first selected"); };
            first.SelectedChanged += delegate { events.Add("first changed"); };

            first.Selected = true;
            second.Selected = true;

            Assert.False(first.Selected);
            Assert.True(second.Selected);
            Assert.Equal(new[] { "first selected", "first changed", "first changed" }, events);
        }

        [Fact]
        public void APairedLabelFollowsTheSelectionWhicheverSideNamesIt()
        {
            HeaderLabel1 named = Label("Named");
            HeaderLabel1 naming = Label("Naming");
            HeaderLabel1 other = Label("Other");
            naming.PairedWith = "Other, Named";

            named.Selected = true;
            Assert.True(naming.Selected);
            Assert.True(other.Selected);

            naming.Selected = false;
            Assert.False(named.Selected);
            Assert.False(other.Selected);
        }

        [Fact]
        public void ABoldGroupIsBoldWithoutSelectionWhileAnyMemberIsSelected()
        {
            HeaderLabel1 member = Label("Member");
            HeaderLabel1 partner = Label("Partner");
            HeaderLabel1 outsider = Label("Outsider");
            member.PairedWithBold = "Partner";

            member.Selected = true;
            Assert.True(partner.Font.Bold);
            Assert.False(partner.Selected);
            Assert.False(outsider.Font.Bold);

            outsider.Selected = true;
            Assert.False(partner.Font.Bold);
            Assert.False(member.Font.Bold);
        }

        [Fact]
        public void APressReleasedOverAnEnabledLinkSelectsIt()
        {
            HeaderLabel1 label = Label("Link");
            Press(label, 90);
            Assert.False(label.Selected);

            label.LinkEnabled = false;
            Press(label, 10);
            Assert.False(label.Selected);

            label.LinkEnabled = true;
            Press(label, 10);
            Assert.True(label.Selected);
        }

        [Fact]
        public void TheLeftPaddingStays10IndentedAnd1Otherwise()
        {
            HeaderLabel1 label = Label("Padded");
            label.Indented = true;
            label.Padding = new Padding(5);
            Assert.Equal(new Padding(10, 5, 5, 5), label.Padding);

            label.Indented = false;
            label.Padding = new Padding(7);
            Assert.Equal(new Padding(1, 7, 7, 7), label.Padding);
        }

        static void Press(HeaderLabel1 label, int releaseX)
        {
            Invoke(label, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Invoke(label, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, releaseX, 10, 0));
        }

        static void Invoke(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }
    }

    public class SmallControlsTests
    {
        [Fact]
        public void CustomLabelIsTwoNarrowerButNotBelowTwo()
        {
            Label plain = new Label { UseCompatibleTextRendering = true, Text = "Appearance" };
            CustomLabel custom = new CustomLabel { Text = "Appearance" };
            Assert.Equal(plain.GetPreferredSize(Size.Empty).Width - 2, custom.GetPreferredSize(Size.Empty).Width);

            plain.Text = custom.Text = "";
            plain.Padding = custom.Padding = new Padding(1, 0, 1, 0);
            Assert.Equal(2, plain.GetPreferredSize(Size.Empty).Width);
            Assert.Equal(2, custom.GetPreferredSize(Size.Empty).Width);
        }

        [Fact]
        public void FullWidthTablePanelFollowsItsParentOnly()
        {
            Panel first = new Panel { Size = new Size(500, 100) };
            Panel second = new Panel { Size = new Size(300, 100) };
            FullWidthTablePanel table = new FullWidthTablePanel { Left = 12 };

            first.Controls.Add(table);
            Assert.Equal(488, table.Width);
            first.Width = 600;
            Assert.Equal(588, table.Width);

            second.Controls.Add(table);
            Assert.Equal(288, table.Width);
            first.Width = 400;
            Assert.Equal(288, table.Width);
        }

        [Fact]
        public void WrappingCheckBoxWrapsToTheWidthItsParentGives()
        {
            Panel parent = new Panel { Size = new Size(150, 200) };
            WrappingCheckBox box = new WrappingCheckBox { AutoSize = true, Left = 10, Margin = new Padding(3), Text = "Show a line above icons that have a Bins popup" };
            Size oneLine = box.GetPreferredSize(Size.Empty);
            parent.Controls.Add(box);

            Size wrapped = box.GetPreferredSize(Size.Empty);
            Assert.Equal(137, wrapped.Width);
            Assert.True(wrapped.Height > oneLine.Height);
        }
    }
}
