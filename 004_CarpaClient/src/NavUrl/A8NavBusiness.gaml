<Form>
  <VPanel Name="NavBusinessVPanel" />
  <HSpacer Name="HsPacer" />
  <XWSelectorEdit Name="StypeName" />
  <Button Name="day" Text="The clicked button is highlighted here" />
  <Button Name="month" Text="The clicked button is highlighted here" />
  <Button Name="year" Text="The clicked button is highlighted here" />
  <TextLabel Name="shourutotal" DataField="shourutotal" />
  <TextLabel Name="zhichutotal" DataField="zhichutotal" />
  <TextLabel Name="liruitotal" DataField="liruitotal" />
  <TextLabel Name="outtotal" DataField="outtotal" />
  <TextLabel Name="outqty" DataField="outqty" />
  <TextLabel Name="intotal" DataField="intotal" />
  <TextLabel Name="inqty" DataField="inqty" />
  <TextLabel Name="bqctotal" DataField="bqctotal" />
  <TextLabel Name="bqcqty" DataField="bqcqty" />
</Form>
