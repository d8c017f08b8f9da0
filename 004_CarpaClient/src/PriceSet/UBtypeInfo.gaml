<Form>
  <XWSelectorEdit Name="sBtype" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
  <Button Name="btnHistory" Text="doHistory" />
  <Button Name="btnModify" Text="doModify" />
  <Button Name="btnAllAdjust" Text="doAllAdjust" />
</Form>
