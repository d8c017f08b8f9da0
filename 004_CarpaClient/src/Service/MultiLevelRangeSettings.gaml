<Form>
  <HiddenField Name="etypeID" DataField="etypeID" />
  <HiddenField Name="userName" />
  <PageControl Name="page" />
  <TabPage Name="mangerbtypeid" />
  <XWGrid Name="grid1">
    <RowDeleteColumn Name="__卍grid1卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="mangerbtypeid2" />
  <XWGrid Name="grid2">
    <RowDeleteColumn Name="__卍grid2卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="mangerptypeid" />
  <XWGrid Name="grid3">
    <RowDeleteColumn Name="__卍grid3卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="mangerktypeid" />
  <XWGrid Name="grid4">
    <RowDeleteColumn Name="__卍grid4卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="mangeretypeid" />
  <XWGrid Name="grid5">
    <RowDeleteColumn Name="__卍grid5卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="mangeratypeid" />
  <XWGrid Name="grid6">
    <RowDeleteColumn Name="__卍grid6卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="mangerexpense" />
  <XWGrid Name="grid7">
    <RowDeleteColumn Name="__卍grid7卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="mangerincome" />
  <XWGrid Name="grid8">
    <RowDeleteColumn Name="__卍grid8卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="mangercpaital" />
  <XWGrid Name="grid9">
    <RowDeleteColumn Name="__卍grid9卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="mangerdtypeid" />
  <XWGrid Name="grid10">
    <RowDeleteColumn Name="__卍grid10卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="mangerstypeid" />
  <XWGrid Name="grid11">
    <RowDeleteColumn Name="__卍grid11卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="mangerothercpaital" />
  <XWGrid Name="grid12">
    <RowDeleteColumn Name="__卍grid12卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="mangerliabilities" />
  <XWGrid Name="grid13">
    <RowDeleteColumn Name="__卍grid13卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="mangerrevenue" />
  <XWGrid Name="grid14">
    <RowDeleteColumn Name="__卍grid14卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="mangerpay" />
  <XWGrid Name="grid15">
    <RowDeleteColumn Name="__卍grid15卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="mangerownerequity" />
  <XWGrid Name="grid16">
    <RowDeleteColumn Name="__卍grid16卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="mangerbankid" />
  <XWGrid Name="grid17">
    <RowDeleteColumn Name="__卍grid17卍rowDeleteColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="doSave" />
  <Button Name="__button2" Text="modifyRange" />
  <Button Name="allRange" Text="allRange" />
  <Button Name="btnHaveAll" Text="HaveAll" />
</Form>
