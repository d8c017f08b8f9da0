<Form>
  <TextLabel Name="selectptype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="查看单据详细" />
</Form>
