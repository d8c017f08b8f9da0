<Form>
  <HiddenField Name="__MAC" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <Hotkey Name="__hotkey3" />
  <ImageButton Name="__imageButton1" />
  <ImageButton Name="__imageButton2" />
  <ImageButton Name="__imageButton3" />
  <ImageButton Name="__imageButton4" />
  <ImageButton Name="__imageButton5" />
  <ImageButton Name="__imageButton6" />
  <ImageButton Name="__imageButton7" />
  <ImageButton Name="__imageButton8" />
  <ImageButton Name="__imageButton9" />
  <ImageButton Name="__imageButton10" />
  <ImageButton Name="__imageButton11" />
  <ImageButton Name="__imageButton12" />
  <ImageButton Name="__imageButton13" />
  <ImageButton Name="__imageButton14" />
  <ImageButton Name="yunZT" />
  <ImageButton Name="__imageButton15" />
  <ImageButton Name="__imageButton16" />
  <ImageButton Name="__imageButton17" />
  <ImageButton Name="__imageButton18" />
  <ImageButton Name="ekpt" />
  <NavButton Name="__navButton1" Text="doShowPage" />
</Form>
