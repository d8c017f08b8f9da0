<Form>
  <XWGrid Name="Grid" />
  <Button Name="btnSure" Text="确定" />
</Form>
