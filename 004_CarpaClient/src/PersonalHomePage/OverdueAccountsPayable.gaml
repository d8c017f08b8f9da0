<Form>
  <RadioButtonList Name="type" />
  <DateEdit Name="datstartdate" />
  <DateEdit Name="datenddate" />
  <Button Name="__button1" Text="刷新业务列表" />
  <Button Name="btnStop" Text="Stops payment or collection for the selected grid bill" />
  <Button Name="btnQx" Text="DoClearClick" />
  <CheckBox Name="IncludeQc" Text="全选事件" DataField="IncludeQc" />
  <XWGrid Name="overdueGrid" />
</Form>
