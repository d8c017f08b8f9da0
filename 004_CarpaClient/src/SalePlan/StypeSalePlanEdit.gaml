<Form>
  <HiddenField Name="timeid" DataField="timeid" />
  <HiddenField Name="planid" DataField="planid" />
  <HiddenField Name="timedetail" DataField="timedetail" />
  <HiddenField Name="plandata" DataField="plandata" />
  <DropDownEdit Name="timeids" />
  <TextEdit Name="planname" />
  <DropDownEdit Name="moneyunit" DataField="moneyunit" />
  <NumberEdit Name="alltotol" />
  <NumberEdit Name="allplan" />
  <TextEdit Name="comment" DataField="comment" />
  <XWGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn3" />
  </XWGrid>
  <Button Name="__button1" Text="doBacthConfigSalePlan" />
  <Button Name="__button2" Text="doAllConfig" />
  <Button Name="__button3" Text="doSave" />
</Form>
