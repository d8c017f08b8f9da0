<Form>
  <HiddenField Name="timeid" DataField="timeid" />
  <HiddenField Name="splanid" DataField="splanid" />
  <HiddenField Name="planid" DataField="planid" />
  <HiddenField Name="stypeid" DataField="stypeid" />
  <HiddenField Name="timedatail" />
  <HiddenField Name="plandata" DataField="plandata" />
  <XWSelectorEdit Name="stype" />
  <DropDownEdit Name="plan" DataField="plan" />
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
  <Button Name="__button1" Text="系统指标批量分摊按钮" />
  <Button Name="__button2" Text="整体分摊按钮事件--批量分摊 弹出对话框" />
  <Button Name="__button3" Text="保存动作" />
</Form>
