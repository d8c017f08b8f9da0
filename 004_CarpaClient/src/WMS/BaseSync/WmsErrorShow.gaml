<Form>
  <MemoEdit Name="errorInfo" />
</Form>
