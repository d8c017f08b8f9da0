<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sOtype" />
  <XWSelectorEdit Name="vipcardno" />
  <Button Name="__button1" Text="统计" />
  <XWGrid Name="grid" />
  <Button Name="btnMx" Text="查看账单" />
</Form>
