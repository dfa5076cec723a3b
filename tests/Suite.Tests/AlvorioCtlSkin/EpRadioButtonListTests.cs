using System.Windows.Forms;
using Alvorio.Controls;
using Xunit;

namespace Suite.Tests.AlvorioCtlSkin
{
    // The evaluation-method page (ParameterSet) lets the host veto a switch of method through
    // BeforeChecked and rebuilds the choices by removing items.
    public class EpRadioButtonListTests
    {
        [Fact]
        public void BeforeCheckedCancelKeepsValue_RemovingCheckedItemClearsIt()
        {
            EpRadioButtonList list = new EpRadioButtonList();
            list.Items.Add(new EpRadioButtonList.RadioItem("加权平均法", "1"));
            list.Items.Add(new EpRadioButtonList.RadioItem("分数累计法", "3"));
            list.Value = "1";
            string changes = "";
            list.ValueChanged += (s, e) => changes += "[" + list.Value + "]";
            bool veto = true;
            list.BeforeChecked += (s, e) => e.Cancel = veto;

            ((RadioButton)list.Controls[1]).PerformClick();
            Assert.Equal("1", list.Value);

            veto = false;
            ((RadioButton)list.Controls[1]).PerformClick();
            Assert.Equal("3", list.Value);

            list.Items.Remove(list.Items.FindByValue("3"));
            Assert.Equal("", list.Value);
            Assert.Equal("[3][]", changes);
        }
    }
}
