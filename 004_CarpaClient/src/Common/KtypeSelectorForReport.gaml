<Form>
  <HiddenField Name="durl" />
  <HiddenField Name="etypeid" />
  <HiddenField Name="sysInputCount" />
  <CheckBox Name="showkcinfo" DataField="showkcinfo" />
  <CheckBox Name="showstop" Text="onchange" />
  <CheckBox Name="showptypeinfo" DataField="showptypeinfo" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="单据选择确认事件" />
  <Button Name="__button3" Text="选择全部" />
</Form>
