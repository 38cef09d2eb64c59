/*
 * Each test creates an AxButtonDemo with no form or handle. The first two tests sort its members
 * into those expected to keep a set value without the control (Text, BackColor, ForeColor) and
 * those expected to throw InvalidActiveXStateException (the border properties and SetText). The
 * third test drives Clicked through an AxButtonDemoEventMulticaster built over the wrapper, the
 * way a click reported by the control would arrive.
 */
namespace AxDemoLib.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using AxAxDemoLib;
    using Xunit;
    
    
    /// <summary>
    /// The Windows Forms wrapper before its ActiveX control exists (Mono's AxHost never creates it),
    /// and clicks reported to its event multicaster.
    /// </summary>
    public class AxButtonDemoTests
    {
        
        [Fact]
        public void BeforeTheControlExists_TextAndColoursReadBackWhatWasSet()
        {
            AxButtonDemo button = new AxButtonDemo();
            
            button.Text = "Press me";
            button.BackColor = Color.Navy;
            button.ForeColor = Color.Gold;
            
            Assert.Equal("Press me", button.Text);
            Assert.Equal(Color.Navy, button.BackColor);
            Assert.Equal(Color.Gold, button.ForeColor);
        }
        
        [Fact]
        public void BeforeTheControlExists_BorderAndSetTextThrowInvalidActiveXState()
        {
            AxButtonDemo button = new AxButtonDemo();
            
            // Each getter and setter is asserted separately, so a change that lets any one of them
            // work without the control fails here.
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => button.BorderColor);
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => button.BorderColor = Color.Red);
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => button.BorderWidth);
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => button.BorderWidth = 2);
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => button.SetText("Press me"));
        }
        
        [Fact]
        public void AClickFromTheControl_RaisesClickedOnEachHandler_WithTheWrapperAsSender()
        {
            AxButtonDemo button = new AxButtonDemo();
            List<object> first = new List<object>();
            List<object> second = new List<object>();
            int removedCalls = 0;
            // Adding removed between the other two handlers and then taking it off checks that -=
            // drops only that delegate and keeps both of its neighbours.
            EventHandler removed = (sender, e) => removedCalls++;
            button.Clicked += (sender, e) => first.Add(sender);
            button.Clicked += removed;
            button.Clicked += (sender, e) => second.Add(sender);
            button.Clicked -= removed;
            
            // Each handler should see the wrapper given to the multicaster's constructor as
            // sender.
            new AxButtonDemoEventMulticaster(button).Clicked();
            
            // Assert.Single proves exactly one call and returns that call's sender for
            // Assert.Same.
            Assert.Same(button, Assert.Single(first));
            Assert.Same(button, Assert.Single(second));
            Assert.Equal(0, removedCalls);
        }
    }
}
