<Form>
  <Hotkey Name="__hotkey1" />
  <Label Name="FormLabel" />
  <PageControl Name="pg" />
  <TabPage Name="tpage1" />
  <VPanel Name="Fpanel" />
  <Label Name="NoFlabel1" />
  <VSpacer Name="NoFSpacer1" />
  <Label Name="NoFlabel2" />
  <VSpacer Name="NoFSpacer2" />
  <Label Name="NoFlabel3" />
  <VSpacer Name="NoFSpacer3" />
  <Label Name="NoFlabel4" />
  <VSpacer Name="NoFSpacer4" />
  <Label Name="NoFlabel5" />
  <Label Name="Flabel1" />
  <VSpacer Name="FSpacer1" />
  <Label Name="Flabel2" />
  <VSpacer Name="FSpacer2" />
  <Label Name="Flabel3" />
  <Label Name="notice1" />
  <Label Name="notice2" />
  <VPanel Name="GroupPanel" />
  <Label Name="upEndMonth" />
  <Label Name="thisStartMonth" />
  <GraspDateEdit Name="dateChange" />
  <SpinEdit Name="szPeroid" />
  <GraspTextEdit Name="monthName" DataField="monthName" />
  <TabPage Name="tpage2" />
  <Label Name="notice" />
  <GraspButton Name="MonthEnd" Text="OnCloseMonth" />
  <GraspCancelButton Name="Canael" />
</Form>
