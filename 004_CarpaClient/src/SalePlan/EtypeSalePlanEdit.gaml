<Form>
  <HiddenField Name="timeid" DataField="timeid" />
  <HiddenField Name="dplanid" DataField="dplanid" />
  <HiddenField Name="planid" DataField="planid" />
  <HiddenField Name="stypeid" DataField="stypeid" />
  <HiddenField Name="dtypeid" DataField="dtypeid" />
  <HiddenField Name="timedetail" DataField="timedetail" />
  <HiddenField Name="plandata" DataField="plandata" />
  <XWSelectorEdit Name="dtype" />
  <DropDownEdit Name="plan" DataField="plan" />
  <TextEdit Name="planname" />
  <DropDownEdit Name="moneyunit" DataField="moneyunit" />
  <NumberEdit Name="alltotol" />
  <NumberEdit Name="allplan" />
  <TextEdit Name="comment" DataField="comment" />
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn3" />
  </XWGrid>
  <Button Name="__button1" Text="选中职员的额定、计划总额分摊到各期" />
  <Button Name="__button2" Text="所有职员的额定、计划总额分摊到各期" />
  <Button Name="__button3" Text="保存" />
</Form>
